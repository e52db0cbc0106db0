/*
 * Moves an object along a RidePath and lets trigger colliders tagged ridetrigger change the ride.
 * Each physics step it counts down any pause, eases speed toward a target set by a trigger,
 * advances the path fraction uv, places the object and turns the vehicle or its lower part along
 * the path. While go is set, upper can also spin about its y axis until an angle set by a trigger
 * is used up.
 */
using UnityEngine;

public class QUARERENRideEngine: MonoBehaviour{

	public RidePath motionPath;
	public Transform vehicle;
	public Transform lower;
	public Transform upper;

	public bool go;
	public float startAtMeter =0;
	public float startRotate;
	public float currentMeter;
	public float pauseTime =0;
	public float speedTime =0;

	public float speed =0;

	private float uv =0;
	private float startPosition =0;
	private float tempSpeed =0;
	private bool pause = false;
	
	private bool loop =true;
	
	private float pathInMeters =0;
	private float percentPerMeter;
	private float currentPercent =0;
	private float pathLength =0;
	
	private bool changingSpeed = false;
	private float startingSpeed;
	private float timePercent;
	
	private string textSlicer;
	
	private bool rotate = false;
	
	public bool faceForward;
	public bool counterclockwise;
	public float rotateSpeed =0;
	public float rotateDistance =0;
	private bool rotationChange;
	public bool rotateLocal;
	
	private Vector3 pos;
	private Vector3 norm;
	
	/// <summary>
	/// Disabling here keeps FixedUpdate from reading a path that isn't there.
	/// </summary>
	void startOver () {
		if(motionPath == null){
			enabled = false;
			return;
		}
		
		tempSpeed = speed;
		
		pathLength = motionPath.GetComponent<RidePath>().pathInMeters;
		
		percentPerMeter = 100f/pathLength;
		
		startPosition = (percentPerMeter * startAtMeter)/100;
		
		uv = startPosition;
	
		pos = motionPath.PointOnPath ( uv ) ;
		transform.position = pos;
		
		if(faceForward){
			norm = motionPath.NormalOnNormalizedPath ( uv ) ;
			vehicle.forward = speed >0 ? (norm) : (-norm);
		}else{
			norm = motionPath.NormalOnNormalizedPath ( uv ) ;
			vehicle.forward = speed >0 ? (norm) : (-norm);
			lower.forward = speed >0 ? (norm) : (-norm);
		}
		
	}
	
	void Start () {
		
		startOver ();
		
		go = true;
		
	}
	
	void FixedUpdate () {
		
		if(pause){
			// Once pauseTime drops below zero the ride resumes on the next step.
			pauseTime -= Time.deltaTime;
			
			if(pauseTime < 0){
				pauseTime=0;
				pause = false;
			}
			
		}
		
		if(go && !pause){
			if(changingSpeed){
				speedTime -= Time.deltaTime;
				// The lerp factor falls from 1 to 0, so speed moves from the speed held at the
				// trigger to the trigger's new speed. With speedTime 2, after 1 second speed is
				// halfway.
				speed = Mathf.Lerp(tempSpeed, startingSpeed, (speedTime * timePercent));
				
				if(speedTime <0){
					speedTime =0;
					changingSpeed = false;
					speed = tempSpeed;
				}
				
			}
			
			
			uv += (speed/motionPath.length) * Time.fixedDeltaTime;
			
			
			if(loop){
				
				// Wraps the fraction, so -0.1 becomes 0.9 and 1.05 becomes 0.05.
				uv = (uv<0? 1+uv: uv) % 1;
				
				
			}else if (uv>1){
				enabled = false;
			}
			
			pos = motionPath.PointOnNormalizedPath ( uv ) ;
			transform.position = pos;
			
			norm = motionPath.NormalOnNormalizedPath ( uv ) ;
			
			// In faceForward or rotateLocal mode the whole vehicle turns along the path. Otherwise
			// only lower does, and upper spins in world space below.
			if(faceForward){
				vehicle.forward = speed >0 ? (norm) : (-norm);
			}else if(rotateLocal){
				vehicle.forward = speed >0 ? (norm) : (-norm);
			}else{
				lower.forward = speed >0 ? (norm) : (-norm);
			}
			
			currentPercent =(uv*100) ;
			currentMeter = currentPercent/percentPerMeter;
			
		}
		
		if(go){
		
		
		
		if(!faceForward && rotate && rotateLocal){
			
			// rotateDistance is the angle still to turn, in rotateSpeed's units per second. The
			// spin stops once it reaches zero, and may overshoot by up to one step.
			rotateDistance -= rotateSpeed * Time.deltaTime;
			
			if(counterclockwise){
				upper.Rotate(0, -rotateSpeed * Time.deltaTime, 0);
				if(rotateDistance <= 0){
					rotate = false;
				}
				
			}else {
				upper.Rotate(0, rotateSpeed * Time.deltaTime, 0);
				if(rotateDistance <= 0){
					rotate = false;
				}
			}
			
				
				
		}
		
		// This is the same spin as above, but about the world y axis.
		if(!faceForward && rotate && !rotateLocal){
			
			rotateDistance -= rotateSpeed * Time.deltaTime;
			
			if(counterclockwise){
				upper.Rotate(0, -rotateSpeed * Time.deltaTime, 0, Space.World);
				if(rotateDistance <= 0){
					rotate = false;
				}
				
			}else {
				upper.Rotate(0, rotateSpeed * Time.deltaTime, 0, Space.World);
				if(rotateDistance <= 0){
					rotate = false;
				}
			}
			
		
				
				
		}
		
		}
		
		
	}
	
	void OnTriggerEnter(Collider other){
        
        if(other.tag == ("ridetrigger")){
            
            rotationChange = other.gameObject.GetComponent<RideTrigger>().newRotate;
            
			// A trigger either starts a spin of upper or changes speed and pause, never both.
			if(rotationChange){
				counterclockwise = other.gameObject.GetComponent<RideTrigger>().counterclock;
				rotateDistance = other.gameObject.GetComponent<RideTrigger>().newRotateDistance;
				rotateSpeed = other.gameObject.GetComponent<RideTrigger>().newRotateSpeed;
				rotate = true;
				rotationChange = false;
			}
			else{
				tempSpeed = other.gameObject.GetComponent<RideTrigger>().newSpeed;
	            pauseTime = other.gameObject.GetComponent<RideTrigger>().newPauseTime;
				
				if(pauseTime > 0){
					pause = true;
				}
				
	            speedTime = other.gameObject.GetComponent<RideTrigger>().newSpeedTime;
				
				// A positive newSpeedTime starts a ramp from the current speed. Zero or less
				// applies the new speed at once.
				if(speedTime > 0){
					timePercent = 1/speedTime;
					changingSpeed = true;
					startingSpeed = speed;
				}else{
					changingSpeed = false;
					speed = tempSpeed;
				}
				
			}
            
        }
		
	}
}
