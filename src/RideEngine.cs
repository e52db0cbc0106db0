using UnityEngine;

/// <summary>
/// Moves this object along motionPath and turns vehicle, lower and upper from ride triggers. Keys
/// g, h and r start, halt and restart it.
/// </summary>
public class RideEngine : MonoBehaviour {

	public RidePath motionPath; // the motion path object
	public Transform vehicle; // vehicle object
	public Transform lower; // lower vehicle
	public Transform upper; // upper vehicle
	public bool go; // triggers the motion
	public float startAtMeter; // start position set in interface
	public float startRotate; // start rotation set in interface
	public float currentMeter; // displays current position

	public float pauseTime; // a stop triggers this
	public float speedTime; // used to accelerate or decelerate
	public float speed; // the travel speed in meters per second, 1 is fine

	float uv; // the normalized position along the path
	float startPosition; // start position in percent

	float tempSpeed; // used to store the speed value during transition
	bool pause; // triggers a pause in the motion

	float pathInMeters; // path length in meters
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
	public float rotateDistance; // calculated to interpolate between in degrees
	bool rotationChange; // sent by ride trigger
	public bool rotateLocal; // determines the direction rotation takes after moving over a new object

	Vector3 pos; // position of the car on path
	Vector3 norm; // direction of travel for the car
	bool loop = true; // determines if the path is looped

	/// <summary>
	/// This is the only place percentPerMeter is set, so currentMeter has meaning only after r has
	/// been pressed. pathInMeters must be above zero. The start point is startAtMeter / pathLength,
	/// so 50 m on a 200 m path gives 0.25.
	/// </summary>
	void startOver () {
		
		if (motionPath == null) {
			enabled = false;
			return;
		}
		tempSpeed = speed; // store starting speed in temp
		pathLength = motionPath.GetComponent<RidePath>().pathInMeters; // gets the path length in meters
		percentPerMeter = 100 / pathLength; // this converts 100 percent into number of meters
		startPosition = (percentPerMeter * startAtMeter) / 100; // creates a normalized position on the path from percent
		uv = startPosition; // sets the start position on the path previously

		pos = motionPath.PointOnPath(uv); // sets position by getting the position along the path at normalized position
		this.transform.position = pos; // update positions

		if (faceForward) {

			norm = motionPath.NormalOnNormalizedPath(uv); // gets normal along the path motionPath
			vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
			Debug.Log ("start face forward");

		}
		else {

			norm = motionPath.NormalOnNormalizedPath(uv); // gets normal along the path motionPath
			vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
			lower.forward = (speed > 0) ? norm : -norm;
			Debug.Log ("start rotate reset");
		}


	}
	void Update() {
		
		if (Input.GetKeyDown ("g")) go = true; // start on "g" key
		if (Input.GetKeyDown ("h")) go = false; // pause on "h" key
		if (Input.GetKeyDown ("r")) { // restart on "r" key
			go = false;
			startOver ();


		}

	


	
	}

	void FixedUpdate (){
		if (pause) {

			// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so this counts
			// down in seconds.
			pauseTime -= Time.deltaTime; // subtracts time delta over time
			// The pause ends on the first step where the countdown falls below zero, not when it
			// reaches zero.
			if (pauseTime < 0f) {

				pauseTime = 0f; // reset
				pause = false; // stop pausing

			}

		}

		if (go && !pause) { // neither of those are true
		
			// Process acceleration
			if (changingSpeed) {

				speedTime -= Time.deltaTime; // count down the transition time
				// t falls from 1 to 0 as speedTime runs out, so speed moves from startingSpeed to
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
			uv += speed / (motionPath.length) * Time.fixedDeltaTime; // advances along the path
			// loop
			if (loop) {
				// loop
				uv = (uv < 0) ? 1 + uv : uv;
				// C# % keeps the sign of uv, so a negative value is first lifted by 1. For example
				// -0.02 becomes 0.98 and 1.03 becomes 0.03. This holds for steps shorter than one
				// lap.
				uv %= 1;

			} else if (uv > 1) {
				
				// Stops all further updates of this component once it passes the end.
				enabled = false;
				
			}
			
			pos = motionPath.PointOnNormalizedPath(uv); // sets position by getting the position along the path at normalized position
			this.transform.position = pos; // update positions

			// grabbing positional data
			norm = motionPath.NormalOnNormalizedPath(uv); // gets normal along the path motionPath
			// Without faceForward, rotateLocal picks whether the whole vehicle or only lower is
			// aligned to the path.
			if (faceForward) {
				vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
				Debug.Log ("face forward");
				
			} else {

				if (rotateLocal) {
					vehicle.forward = (speed > 0) ? norm : -norm; // get direction of travel
					Debug.Log ("base local");
				}
				else {
					lower.forward = (speed > 0) ? norm : -norm; // only move forward if rotate is null
					Debug.Log ("base world");
				}
				
			}
			
			// Convert Uv for Change to Percent
			currentPercent = uv * 100;
			// Equals uv * pathLength, so uv 0.25 on a 200 m path gives 50 m.
			currentMeter = currentPercent / percentPerMeter;

		}

		// Handle Rotation
		if (go) {
			
			// local angle
			if (!faceForward && rotate && rotateLocal) {

				// Rotation checks only go, not pause, so the upper part keeps spinning during a
				// pause. The step is turned before the check, so the total turn can pass
				// rotateDistance by up to one step.
				rotateDistance -= rotateSpeed * Time.deltaTime; // working backwards in degrees

				// rotate counterclock vs clockwise
				if (counterclockwise) {

					upper.Rotate (0f, (-rotateSpeed * Time.deltaTime), 0f); // rotates the vehicle
					if (rotateDistance <= 0) {

						rotate = false; // stop rotation

					}
					Debug.Log ("local counter");
				}
				else {

					upper.Rotate (0f, (rotateSpeed * Time.deltaTime), 0f); // rotates the vehicle
					if (rotateDistance <= 0) {

						rotate = false; // stop rotation
					}
					Debug.Log ("local clock");
				}

			}
			
			// world angle
			if (!faceForward && rotate && !rotateLocal) {
				
				rotateDistance -= rotateSpeed * Time.deltaTime; // working backwards in degrees
				
				// rotate counterclock vs clockwise
				if (counterclockwise) {
					
					// Space.World turns about the world up axis instead of upper's own axis.
					upper.Rotate (0f, (-rotateSpeed * Time.deltaTime), 0f, Space.World); // rotates the vehicle
					if (rotateDistance <= 0) {
						
						rotate = false; // stop rotation
						
					}
					Debug.Log ("world counter");
				}
				else {
					
					upper.Rotate (0f, (rotateSpeed * Time.deltaTime), 0f, Space.World); // rotates the vehicle
					if (rotateDistance <= 0) {
						
						rotate = false; // stop rotation
					}
					Debug.Log ("world clock");
				}
				
			}

		} // end controls
		
	}
		

	/// <summary>
	/// Every collider tagged ridetrigger must carry a RideTrigger, or reading its fields throws.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		// speed over time and pauses needs exposed and converted in real time
		
		// if a tagged ride element
		if (other.tag == "ridetrigger") {
			Debug.Log ("trigger collision");
			// if it is a rotation trigger
			rotationChange = other.gameObject.GetComponent<RideTrigger>().newRotate;
				
			if (rotationChange) {
				
				// get all the values
				counterclockwise = other.gameObject.GetComponent<RideTrigger>().counterclock;
				rotateDistance = other.gameObject.GetComponent<RideTrigger>().newRotateDistance;
				rotateSpeed = other.gameObject.GetComponent<RideTrigger>().newRotateSpeed;	
				// A new rotation trigger restarts the turn with its own distance, even if a turn
				// is in progress.
				rotate = true;
				rotationChange = false;
			} // end rotation change
			else {
				
				// process the speed and pause code
				tempSpeed = other.gameObject.GetComponent<RideTrigger>().newSpeed; // store speed
				pauseTime = other.gameObject.GetComponent<RideTrigger>().newPauseTime; // set pause time
				// A pause and a speed change from one trigger run in turn, because the ramp counts
				// down only after the pause ends.
				if (pauseTime > 0) {
					
					pause = true; // go to pause
					
				}
				// speed percentage control
				speedTime = other.gameObject.GetComponent<RideTrigger>().newSpeedTime; // time to change speed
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

		

		} // end tag check
		
	} // end on trigger
}
