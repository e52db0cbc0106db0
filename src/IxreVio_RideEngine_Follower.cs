using UnityEngine;

/// <summary>
/// Trailing vehicle. It takes its speed from the lead's followerSpeed and reacts only to rotation
/// triggers.
/// </summary>
[AddComponentMenu("Mitavex/Ride System/Ride Engine Follower")]
public class IxreVio_RideEngine_Follower : MonoBehaviour {
	
	#region VariableDeclarations
	
	public IxreVio_RidePath motionPath; // the motion path object
	public IxreVio_RideEngine leadVehicle;
	public Transform vehicle; // vehicle object
	public Transform lower; // lower vehicle
	public Transform upper; // upper vehicle
	public bool go; // triggers the motion
	public float startAtMeter; // start position set in interface
	float oldStartAtMeter;
	public float startRotate; // start rotation set in interface
	float oldStartRotate;
	public float currentMeter; // displays current position
	
	public float pauseTime; // a stop triggers this
	float speedTime; // used to accelerate or decelerate
	public float speed; // the travel speed in meters per second, 1 is fine
	public float leaderSpeed;
	float oldLeaderSpeed;

	float uv; // the normalized position along the path
	float startPosition; // start position in percent
	
	float tempSpeed; // used to store the speed value during transition
	bool pause; // triggers a pause in the motion
	
	float percentPerMeter; // how much each meter is in percent for slider
	float currentPercent; // current position on path as percent
	float pathLength; // used to calculated meters per second
	
	bool changingSpeed; // triggers speed transition
	float startingSpeed; // stores the starting speed for transition	
	float timePercent; // used for transition calculation
	string textSlicer; // used for obtaining path name
	
	// Rotation Variables
	bool rotate; // triggers rotation
	public bool faceForward; // determines whether to use local or world
	public bool counterclockwise; // counterclockwise vs. clockwise rotation
	public float rotateSpeed; // rate of rotation
	float rotateDistance; // calculated to interpolate between in degrees
	public float rotateCurrent;
	public float rotateTarget;
	float fullSpins;
	public bool rotateLocal; // determines the direction rotation takes after moving over a new object
	
	Vector3 pos; // position of the car on path
	Vector3 norm; // direction of travel for the car
	bool skipper;
	bool loop = true;
	#endregion
	
	#region MainMethods
	/// <summary>
	/// As on the lead, pathLength and percentPerMeter are set only here, so r must be pressed
	/// before g.
	/// </summary>
	void startOver () {
		
		if (motionPath == null) {
			enabled = false;
			return;
		}
		tempSpeed = speed; // store starting speed in temp
		pathLength = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters; // gets the path length in meters
		percentPerMeter = 100 / pathLength; // this converts 100 percent into number of meters
		startPosition = (percentPerMeter * startAtMeter) / 100; // creates a normalized position on the path from percent
		uv = startPosition; // sets the start position on the path previously
		
		pos = motionPath.PointOnNormalizedPath(uv); // sets position by getting the position along the path at normalized position
		this.transform.position = pos; // update positions
		if (faceForward) {
			
			norm = motionPath.NormalOnNormalizedPath(uv); // gets normal along the path motionPath
			vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
			
		} else {
			
			norm = motionPath.NormalOnNormalizedPath(uv); // gets normal along the path motionPath
			vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
			
			upper.localEulerAngles = new Vector3 (upper.localEulerAngles.x, startRotate, upper.localEulerAngles.z); // set the upper rotation
			lower.forward = (speed > 0) ? norm : -norm; // only move forward if rotate is null
			rotateCurrent = startRotate;
		}
		Debug.Log ("start over");
		
	} // end startOver
	void Update() {
		
		if (Input.GetKeyDown ("g")) go = true; // start on "g" key
		if (Input.GetKeyDown ("h")) go = false; // pause on "h" key
		
		if (Input.GetKeyDown ("r")) { // restart on "r" key
			go = false;
			startOver ();
		}

		// leadVehicle must be assigned, because it is read every frame.
		leaderSpeed = leadVehicle.GetComponent<IxreVio_RideEngine>().followerSpeed;
		// oldLeaderSpeed starts at zero, so a lead followerSpeed of zero never starts a ramp and
		// the first nonzero value always does.
		if (Mathf.Approximately (leaderSpeed, oldLeaderSpeed)) {
			// not dirty
		} else {
			// dirty
			tempSpeed = leaderSpeed; // store speed
			// A fixed 0.1 s ramp gives timePercent 10, so the follower reaches the lead's target
			// in about a tenth of a second.
			speedTime = 0.1f; // time to change speed
			if (speedTime > 0) {
				
				timePercent = 1 / speedTime;
				changingSpeed = true;
				// A change during a ramp starts the new ramp from the speed reached so far.
				startingSpeed = speed; // set old speed to lerp over time
				
				
			} else {
				
				changingSpeed = false;
				speed = tempSpeed;
				
			}
			oldLeaderSpeed = leaderSpeed;
		}
		
	} // end Update
	
	void FixedUpdate (){
		
		if (pause) {
			
			pauseTime -= Time.fixedDeltaTime; // subtracts time delta over time
			if (pauseTime < 0f) {
				
				pauseTime = 0f; // reset
				pause = false; // stop pausing
				
			}
			
		}
		// Each follower keeps its own uv, so the gap to the lead depends on start positions and
		// shared speeds.
		if ((go) && (pause != true)) { // neither of those are true
			
			// Process acceleration
			if (changingSpeed) {
				
				speedTime -= Time.fixedDeltaTime; // count down the transition time
				speed = Mathf.Lerp (tempSpeed, startingSpeed, (speedTime * timePercent));
				
				if (speedTime < 0) {
					// reset
					speedTime = 0;
					changingSpeed = false;
					speed = tempSpeed;
				}
				
			}
			
			// Process movement
			uv += speed / (pathLength) * Time.fixedDeltaTime; // advances along the path
			if (loop) {
				// loop
				uv = (uv < 0) ? 1 + uv : uv;
				// Negative uv is first lifted by 1, so -0.02 becomes 0.98 and 1.03 becomes 0.03.
				uv %= 1;
				
			} else if (uv > 1) {
				
				enabled = false;
				
			}
			
			pos = motionPath.PointOnNormalizedPath(uv); // sets position by getting the position along the path at normalized position
			this.transform.position = pos; // update positions
			// grabbing positional data
			norm = motionPath.NormalOnNormalizedPath(uv); // gets normal along the path motionPath
			if (faceForward) {
				vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
				
			} else {
				
				if (rotateLocal) {
					vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
				}
				else {
					lower.forward = (speed > 0) ? norm : -norm; // only move forward if rotate is null
				}
				
			}
			
			// Convert Uv for Change to Percent
			currentPercent = uv * 100;
			currentMeter = currentPercent / percentPerMeter;
			
		} // end go pause check
		
		// Handle Rotation
		if (go) {
			
			// local angle
			if (!faceForward && rotate && rotateLocal) {
				
				// Rotation depends on go only, so the upper part keeps turning during a pause.
				rotateDistance -= rotateSpeed * Time.fixedDeltaTime; // working backwards in degrees
				// rotate counterclock vs clockwise
				if (counterclockwise) {
					
					upper.Rotate (0f, (-rotateSpeed * Time.fixedDeltaTime), 0f); // rotates the vehicle
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false; // stop rotation
						
					}
				}
				else {
					
					upper.Rotate (0f, (rotateSpeed * Time.fixedDeltaTime), 0f); // rotates the vehicle
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false; // stop rotation
					}
				}
				
			}
			
			// world angle
			if (!faceForward && rotate && !rotateLocal) {
				
				rotateDistance -= rotateSpeed * Time.fixedDeltaTime; // working backwards in degrees
				// rotate counterclock vs clockwise
				if (counterclockwise) {
					
					upper.Rotate (0f, (-rotateSpeed * Time.fixedDeltaTime), 0f, Space.World); // rotates the vehicle
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false; // stop rotation
						
					}
				}
				else {
					
					upper.Rotate (0f, (rotateSpeed * Time.fixedDeltaTime), 0f, Space.World); // rotates the vehicle
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false; // stop rotation
					}
				}
				
			}
			
		} // end controls
		
	} // end FixedUpdate
	
	#endregion
	
	#region Collision
	/// <summary>
	/// Speed triggers are ignored here, because speed comes only from the lead.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		// speed over time and pauses needs exposed and converted in real time
		
		
		// if it a rotation trigger
		if (other.gameObject.GetComponent<IxreVio_RideRotateTrigger>()) {
			
			skipper = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().skipping;
			if (skipper != true) {
				// get all the values
				counterclockwise = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().counterclock;
				rotateTarget = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().newRotateTarget;
				fullSpins = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().newFullSpins;
				// A rotation trigger reached mid-turn does not restart the turn.
				if (rotate == false) {
					if (Mathf.Approximately(rotateTarget,rotateCurrent)) {
						// Equal angles mean a full 360 degree turn.
						rotateDistance = 360;
					} else {
						if (counterclockwise) {
							if (rotateTarget > rotateCurrent) {
								// Counterclockwise from 90 to 270 gives 180 degrees.
								rotateDistance = 360 + rotateCurrent - rotateTarget;
							}else {
								rotateDistance = rotateCurrent - rotateTarget;
							}
						} else {
							if (rotateTarget < rotateCurrent) {
								// Clockwise from 270 to 90 gives 180 degrees.
								rotateDistance = 360 - rotateCurrent + rotateTarget;
							}else {
								rotateDistance = rotateTarget - rotateCurrent;
							}
						}
					}
					// Each full spin adds 360 degrees.
					rotateDistance += fullSpins * 360;
					rotateSpeed = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().newRotateSpeed;	
					rotate = true;
				}
			}
		} // end rotation change
		
	}
	#endregion
	
}
