using UnityEngine;

/// <summary>
/// Leads the ride. It moves along motionPath each physics step, spins the upper arms on rotate
/// triggers, and passes new target speeds from speed triggers to the three followers.
/// </summary>
public class QUAREREN_RideEngine : MonoBehaviour {

	public IxreVio_RidePath motionPath;        // move train along this path
	public QUAREREN_RideEngine_Follower vehicle2;
	public QUAREREN_RideEngine_Follower vehicle3;
	public QUAREREN_RideEngine_Follower vehicle4;
	
	public Transform vehicle; 
	public Transform lower;         // for TeaCups, the upper is arms, lower is cup
	public Transform upper;
	
	public bool go = true;                // motion on/off
	public float startAtMeter;    // start position on the path in meters
	private float oldStartAtMeter;
	public float startRotate;
	private float oldStartRotate;
	public float currentMeter;
	public float pauseTime;
	private float speedTime;

	public float speed;             // speed of train
	
	private float uv;               // path percentage in a 0 to 1 range
	private float startPosition;    // start position on path in a 0 to 1 range
	private float tempSpeed;        // used for switching speeds during the ride
	private bool pause;

	private float percentPerMeter;
	private float currentPercent;
	private float pathLength;

	private bool changingSpeed;
	private float startingSpeed;
	private float timePercent;
	
	private string textSlicer;
	
	private bool rotate;
	public bool faceForward;
	public bool counterclockwise;
	public float rotateSpeed;
	private float rotateDistance;
	public float rotateCurrent;
	public float rotateTarget;
	private float fullSpins;
	public bool rotateLocal;
	
	private Vector3 pos;            // used to hold the points on the normalized path spline
	private Vector3 norm;
	
	private bool skipper;           // used to skip over the extra trigger on backwards motion
	
	private bool loop = true;          // rewinds at the ease of path end, preserving speed
	
	
	void Start () {
		startOver();
		go = true;
	}
	
	
	void startOver(){
		
		if (motionPath == null) {                                //  this helps "switch off" this script
			enabled = false;
			return;
		}
		
		tempSpeed = speed;      // we will need this if triggers change  the speed
		
		pathLength = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
		// pathInMeters must be above zero. Example: a 200 m path with startAtMeter 50 gives
		// percentPerMeter 0.5 and uv 0.25.
		percentPerMeter = 100f/ pathLength;
		startPosition = percentPerMeter * startAtMeter/100f;
		uv = startPosition;   // convert to 100%
		
		pos = motionPath.PointOnNormalizedPath(uv);	             // position along the path for uv
		transform.position = pos;
		
		// This does the orienting of train cars on the path if they need it
		if (faceForward){
			
			norm = motionPath.NormalOnNormalizedPath(uv);
			// A speed of zero or below turns the vehicle to face back along the path normal.
			vehicle.forward = (speed > 0) ? norm : -norm;
			
		}else{
			norm = motionPath.NormalOnNormalizedPath(uv);
			vehicle.forward = (speed > 0) ? norm : -norm;
			upper.Rotate(0,startRotate,0);
			lower.forward = (speed > 0) ? norm : -norm;
			// Later rotate triggers measure their angle from rotateCurrent, so it starts at the
			// arms' initial turn.
			rotateCurrent = startRotate;
		}
		
	}
	
	
	void Update () {
	}
	
	
	void FixedUpdate(){
		
		// The pause counts down even when go is false, and motion resumes in the same step the
		// pause ends.
		if(pause){
			pauseTime = pauseTime - Time.fixedDeltaTime;
			
			if (pauseTime < 0){
				pauseTime = 0;
				pause = false;
			}
		}
		
		if(go && !pause) {
			// all this is about slowing motion as waypoint triggers are encountered
			if (changingSpeed){
				speedTime = speedTime - Time.fixedDeltaTime;
				// t runs from 1 to 0 as speedTime counts down, which eases speed from
				// startingSpeed to tempSpeed. Example: speedTime 2 gives timePercent 0.5, so after
				// 1 s speed is halfway.
				speed = Mathf.Lerp(tempSpeed, startingSpeed, speedTime * timePercent);
				
				if (speedTime < 0){
					speedTime = 0;
					changingSpeed = false;
					speed = tempSpeed;
				}
			}
			
			// speed is in meters per second. Example: 5 m/s on a 200 m path with 0.02 s steps adds
			// 0.0005 to uv.
			uv = uv + ((speed/pathLength)*Time.fixedDeltaTime);
			
			// modulo wrapping for looping
			if(loop) {
				// Negative uv from backward motion wraps to the end of the path. This holds while
				// one step moves less than a whole path length.
				uv = (uv < 0 ? 1 + uv : uv ) % 1;
			} else if (uv > 1){
				enabled = false;
			}
			
			pos = motionPath.PointOnNormalizedPath(uv);	
			
			// move the train along
			transform.position = pos;
			
			// check where we end up to detect rotation changes
			norm = motionPath.NormalOnNormalizedPath(uv);	

			// again, the faceForward decides if we adjust the rotation
			if (faceForward){
				
				vehicle.forward = (speed > 0) ? norm : -norm;
				
			}else{
				
				if (rotateLocal){
					vehicle.forward = (speed > 0) ? norm : -norm;
				} else {
					lower.forward = (speed > 0) ? norm : -norm;
				}
				
			}
			
			// tell us how far along we are
			currentPercent = uv * 100;
			// This equals uv * pathLength.
			currentMeter = currentPercent/percentPerMeter;
		}
		
		// Rotation needed to spin the outside arms
		if (go){
		
		// Arms keep spinning whenever go is true, including during a pause.
		if (!faceForward){

			if (rotate && rotateLocal){
				// rotateDistance counts the remaining degrees. The last step can overshoot by up
				// to one step's angle, and rotateCurrent is then set to the target, not read back
				// from the transform.
				rotateDistance = rotateDistance - (rotateSpeed * Time.fixedDeltaTime);
				
				if (counterclockwise){
					
					upper.Rotate(0,-rotateSpeed*Time.fixedDeltaTime,0);
						
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false;
					}
					
				} else {
					
					upper.Rotate(0,rotateSpeed*Time.fixedDeltaTime,0);
						
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false;
					}			
					
				}
				
			}
			
			
			if (rotate && !rotateLocal){
				rotateDistance = rotateDistance - (rotateSpeed * Time.fixedDeltaTime);
				
				if (counterclockwise){
					
					// World space turns about the world Y axis instead of the arms' own axis.
					upper.Rotate(0,-rotateSpeed*Time.fixedDeltaTime,0, Space.World);
						
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false;
					}
					
				} else {
					
					upper.Rotate(0,rotateSpeed*Time.fixedDeltaTime,0, Space.World);
						
					if (rotateDistance <= 0) {
						rotateCurrent = rotateTarget;
						rotate = false;
					}			
					
				}
				
			}
			
		}
			
		}
	

	}
	
	
	void OnTriggerEnter(Collider other){
		// first look for rotate triggers
		if (other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>()){
			// stop triggers that faulty entry can cause
			skipper = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().skipping;
			// With ignoreFirstHit the trigger flips skipping on each entry, so every other pass is
			// ignored.
			if (!skipper){
				counterclockwise = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().counterclock;
				rotateTarget = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().newRotateTarget;
				fullSpins = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().newFullSpins;
				
			// A trigger hit mid-spin still changes direction, target and spin count, but not the
			// remaining distance or speed.
			if (!rotate){
				// if in position to new value difference we need to calculate
				// counterclock wise
				if (Mathf.Approximately(rotateTarget,rotateCurrent)){
					// A matching target means one full turn.
					rotateDistance = 360;
				}else if (counterclockwise){
					if (rotateTarget > rotateCurrent){
						// Angles are assumed to lie in 0 to 360. Example: counterclockwise from 30
						// to 90 is 360 + 30 - 90 = 300 degrees.
						rotateDistance = 360 + rotateCurrent - rotateTarget;
					} else {
						rotateDistance = rotateCurrent - rotateTarget;
					}
				} else {
					if(rotateTarget < rotateCurrent){
						// Example: clockwise from 270 to 90 is 90 + 90 = 180 degrees.
						rotateDistance = (360-rotateCurrent) + rotateTarget;
					} else{
						rotateDistance = rotateTarget - rotateCurrent;
					}
					
				}
				
				// Example: 90 degrees with 2 full spins gives 810.
				rotateDistance = rotateDistance + (fullSpins * 360);
				rotateSpeed = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().newRotateSpeed;
				rotate = true;
			}
				
			}
		}
		
		// now look for speed triggers
		if (other.gameObject.GetComponent<QUAREREN_RideSpeedTrigger>()){
			// one fun fix for the double trigger problem
			skipper = other.gameObject.GetComponent<QUAREREN_RideSpeedTrigger>().skipping;
			if (!skipper){
			tempSpeed = other.gameObject.GetComponent<QUAREREN_RideSpeedTrigger>().newSpeed;
			pauseTime = other.gameObject.GetComponent<QUAREREN_RideSpeedTrigger>().newPauseTime;
			// While paused the speed ease is also held, since it only runs in unpaused steps.
			if(pauseTime > 0){
				pause = true;
			}

			// Followers get only the target speed and ease over their own fixed time. All three
			// must be assigned.
			speedTime = other.gameObject.GetComponent<QUAREREN_RideSpeedTrigger>().newSpeedTime;
			// tell the other teacups to follow the new speed
			vehicle2.leaderSpeed = tempSpeed;
			vehicle3.leaderSpeed = tempSpeed;
			vehicle4.leaderSpeed = tempSpeed;
			
			
				if (speedTime > 0){
					timePercent = 1/speedTime;
					changingSpeed = true;
					// Easing starts from the current speed, so an interrupted ease continues from
					// where it stood.
					startingSpeed = speed;
				} else {
					changingSpeed = false;
					// A speedTime of zero or less makes the change instant.
					speed = tempSpeed;
				}
			}

		}
	}
	
}
