using UnityEngine;

/// <summary>
/// Lead vehicle. Besides moving itself, it publishes each speed trigger's target in followerSpeed
/// for followers to copy.
/// </summary>
[AddComponentMenu("Mitavex/Ride System/Ride Engine")]
public class IxreVio_RideEngine : MonoBehaviour {

	#region VariableDeclarations

	public IxreVio_RidePath motionPath; // the motion path object
	public IxreVio_RideEngine_Follower vehicle2;
	public IxreVio_RideEngine_Follower vehicle3;
	public IxreVio_RideEngine_Follower vehicle4;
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
	public float followerSpeed;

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
	/// This is the only place pathLength and percentPerMeter are set, so r must be pressed before g
	/// starts motion, and pathInMeters must be above zero. The start uv is startAtMeter /
	/// pathLength.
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
		
	} // end Update
	
	void FixedUpdate (){
		
		if (pause) {

			pauseTime -= Time.fixedDeltaTime; // subtracts time delta over time
			if (pauseTime < 0f) {

				pauseTime = 0f; // reset
				pause = false; // stop pausing

			}

		}
		// Movement and the speed ramp wait while paused, so a trigger's ramp starts only after its
		// pause.
		if ((go) && (pause != true)) { // neither of those are true
		
			// Process acceleration
			if (changingSpeed) {

				speedTime -= Time.fixedDeltaTime; // count down the transition time
				// t falls from 1 to 0 as speedTime runs out, so speed goes from startingSpeed to
				// tempSpeed. A 2 s ramp from 4 to 0 m/s gives 2 m/s after 1 s.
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
				// C# % keeps the sign of uv, so a negative value is first lifted by 1. For example
				// -0.02 becomes 0.98 and 1.03 becomes 0.03, for steps shorter than one lap.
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
						// rotateCurrent holds the angle between triggers, so the next turn is
						// measured from this target.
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
	void OnTriggerEnter(Collider other) {
		// speed over time and pauses needs exposed and converted in real time
		
		
			// if it a rotation trigger
		if (other.gameObject.GetComponent<IxreVio_RideRotateTrigger>()) {
			
				// A trigger with skipping set is ignored by this vehicle.
				skipper = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().skipping;
				if (skipper != true) {
					// get all the values
					counterclockwise = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().counterclock;
					rotateTarget = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().newRotateTarget;
					fullSpins = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().newFullSpins;
					// A rotation trigger reached mid-turn does not restart the turn.
					if (rotate == false) {
						// Equal angles mean a full turn rather than none.
						if (Mathf.Approximately(rotateTarget,rotateCurrent)) {
							rotateDistance = 360;
						} else {
							if (counterclockwise) {
								if (rotateTarget > rotateCurrent) {
									// Counterclockwise from 90 to 270 gives 360 + 90 - 270 = 180
									// degrees.
									rotateDistance = 360 + rotateCurrent - rotateTarget;
								}else {
									rotateDistance = rotateCurrent - rotateTarget;
								}
							} else {
								if (rotateTarget < rotateCurrent) {
									// Clockwise from 270 to 90 gives 360 - 270 + 90 = 180 degrees.
									rotateDistance = 360 - rotateCurrent + rotateTarget;
								}else {
									rotateDistance = rotateTarget - rotateCurrent;
								}
							}
						}
						// Each full spin adds 360 degrees, so 2 spins on a 180 degree turn give
						// 900.
						rotateDistance += fullSpins * 360;
						rotateSpeed = other.gameObject.GetComponent<IxreVio_RideRotateTrigger>().newRotateSpeed;	
						rotate = true;
					}
				}
			} // end rotation change

			// if it a speed trigger
		if (other.gameObject.GetComponent<IxreVio_RideSpeedTrigger>()) {
			
			skipper = other.gameObject.GetComponent<IxreVio_RideSpeedTrigger>().skipping;
			if (skipper != true) {

				// process the speed and pause code
				tempSpeed = other.gameObject.GetComponent<IxreVio_RideSpeedTrigger>().newSpeed; // store speed
				pauseTime = other.gameObject.GetComponent<IxreVio_RideSpeedTrigger>().newPauseTime; // set pause time
				if (pauseTime > 0) {
					
					pause = true; // go to pause
					
				}
				// speed percentage control
				speedTime = other.gameObject.GetComponent<IxreVio_RideSpeedTrigger>().newSpeedTime; // time to change speed
				// Followers read this value. It carries only the target speed, not the pause time
				// or the ramp time.
				followerSpeed = tempSpeed;
				if (speedTime > 0) {
					
					// The inverse of the ramp time, so 4 s gives 0.25 and speedTime * timePercent
					// starts at 1.
					timePercent = 1 / speedTime;
					changingSpeed = true;
					startingSpeed = speed; // set old speed to lerp over time
					
					
				} else {
					
					changingSpeed = false;
					// A ramp time of zero or less applies the new speed at once.
					speed = tempSpeed;
					
				}
			}

		} // end speed change
		
	} // end on trigger
	#endregion

}
