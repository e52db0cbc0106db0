/*
 * Moves the object around a RidePath at constant speed, looping. Its position is kept as a path
 * fraction uv from 0 to 1, and it faces along the path, or back along it when speed is not
 * positive.
 */
using UnityEngine;

public class QUARERENLobbyRideEngine: MonoBehaviour{

	public RidePath motionPath;
	public Transform lower;
	public Transform upper;

	public float startAtMeter =0;

	public float currentMeter;


	public float speed =0;

	private float uv =0;
	private float startPosition =0;
	private float tempSpeed =0;
	private bool loop =true;
	
	private float pathInMeters =0;
	private float percentPerMeter;
	private float currentPercent =0;
	private float pathLength =0;
	
	private float startingSpeed;
	private float timePercent;
	
	void Start () {
		tempSpeed = speed;
		
		pathLength = motionPath.GetComponent<RidePath>().pathInMeters;
		
		percentPerMeter = 100f/pathLength;
		
		// This reduces to startAtMeter divided by the path length: a 200 m path with startAtMeter
		// 50 gives 0.25.
		startPosition = (percentPerMeter * startAtMeter)/100;
		
		uv = startPosition;
	}
	
	void FixedUpdate () {
		
		uv += (speed/pathLength) * Time.fixedDeltaTime;
		
		
		if(loop){
			
			uv = (uv<0? 1+uv: uv) % 1;
			
			
		}else if (uv>1){
			enabled = false;
		}
		
		Vector3 pos = motionPath.PointOnNormalizedPath ( uv ) ;
		transform.position = pos;
		
		Vector3 norm = motionPath.NormalOnNormalizedPath ( uv ) ;
		transform.forward = speed >0 ? (norm) : (-norm);
		
		currentPercent =(uv*100) ;
		currentMeter = currentPercent/percentPerMeter;
		
	}
}
