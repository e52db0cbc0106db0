using UnityEngine;

/// <summary>
/// Moves like the lead vehicle and reacts to rotate triggers, but takes its speed only from
/// leaderSpeed set by the leader. Leader pauses are not copied.
/// </summary>
public class QUAREREN_RideEngine_Follower : MonoBehaviour {

	public IxreVio_RidePath motionPath;	
	
	public Transform vehicle; 
	public Transform lower;         // for TeaCups, the upper is arms, lower is cup
	public Transform upper;
	
	public bool go = true;          // motion on/off
	public float startAtMeter;      // start position on the path in meters
	private float oldStartAtMeter;
	public float startRotate;
	private float oldStartRotate;
	public float currentMeter;
	public float pauseTime;
	private float speedTime;

	public float speed;             // speed of train
	public float leaderSpeed;
	/// <summary>
	/// This starts at zero, so a leaderSpeed of exactly zero is only noticed after some other value
	/// was seen.
	/// </summary>
	private float oldLeaderSpeed;
	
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
		percentPerMeter = 100f/ pathLength;
		startPosition = percentPerMeter * startAtMeter/100f;
		uv = startPosition;   // convert to 100%
		
		pos = motionPath.PointOnNormalizedPath(uv);	             // position along the path for uv
		transform.position = pos;
		
		// This does the orienting of train cars on the path if they need it
		if (faceForward){
			
			norm = motionPath.NormalOnNormalizedPath(uv);
			vehicle.forward = (speed > 0) ? norm : -norm;
			
		}else{
			norm = motionPath.NormalOnNormalizedPath(uv);
			vehicle.forward = (speed > 0) ? norm : -norm;
			upper.Rotate(0,startRotate,0);
			lower.forward = (speed > 0) ? norm : -norm;
			rotateCurrent = startRotate;
		}
		
	}
	
	void Update () {
		
		// follow speed changes made by the leading vehicle
		if(Mathf.Approximately(leaderSpeed,oldLeaderSpeed)){
			
			// nothing to do
			
		} else {
			// This runs per frame, while the ease itself advances in FixedUpdate.
			tempSpeed = leaderSpeed;
			// Followers always ease over 0.1 s of unpaused physics time, whatever easing time the
			// leader used.
			speedTime = .1f;
			
			if (speedTime > 0){
				timePercent = 1/speedTime;
				changingSpeed = true;
				startingSpeed = speed;
			} else {
				changingSpeed = false;
				speed = tempSpeed;
			}
			
			// Remembering the value makes each leader change start only one ease.
			oldLeaderSpeed = leaderSpeed;

		}
		
	}
	
	
	void FixedUpdate(){
		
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
				// Same ease as the leader: t falls from 1 to 0, so speed moves from startingSpeed
				// to tempSpeed.
				speed = Mathf.Lerp(tempSpeed, startingSpeed, speedTime * timePercent);
				
				if (speedTime < 0){
					speedTime = 0;
					changingSpeed = false;
					speed = tempSpeed;
				}
			}
			
			// Example: 5 m/s on a 200 m path with 0.02 s steps adds 0.0005 to uv.
			uv = uv + ((speed/pathLength)*Time.fixedDeltaTime);
			
			// modulo wrapping for looping
			if(loop) {
				// Negative uv wraps to the end of the path. This holds while one step is shorter
				// than the path.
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
			currentMeter = currentPercent/percentPerMeter;
		}
		
		// Rotation needed to spin the outside arms
		if (go){
		
		// Arms spin whenever go is true, independent of the path motion.
		if (!faceForward){

			if (rotate && rotateLocal){
				// The last step may overshoot the target by up to one step's angle. rotateCurrent
				// is then set to the target.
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
			// The trigger toggles skipping itself, so with ignoreFirstHit alternate passes are
			// ignored.
			if (!skipper){
				counterclockwise = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().counterclock;
				rotateTarget = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().newRotateTarget;
				fullSpins = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().newFullSpins;
				
				// Mid-spin hits change direction, target and spin count, but keep the remaining
				// distance and speed.
				if (!rotate){
					// if in position to new value difference we need to calculate
					// counterclock wise
					if (Mathf.Approximately(rotateTarget,rotateCurrent)){
						rotateDistance = 360;
					}else if (counterclockwise){
						if (rotateTarget > rotateCurrent){
							// Example: counterclockwise from 30 to 90 is 300 degrees; clockwise
							// from 270 to 90 is 180 degrees.
							rotateDistance = 360 + rotateCurrent - rotateTarget;
						} else {
							rotateDistance = rotateCurrent - rotateTarget;
						}
					} else {
						if(rotateTarget < rotateCurrent){
							rotateDistance = (360-rotateCurrent) + rotateTarget;
						} else{
							rotateDistance = rotateTarget - rotateCurrent;
						}
						
					}
					
					// Each full spin adds 360 degrees.
					rotateDistance = rotateDistance + (fullSpins * 360);
					rotateSpeed = other.gameObject.GetComponent<QUAREREN_RideRotateTrigger>().newRotateSpeed;
					rotate = true;
				}
				
			}
		}
		
	}
	
}
