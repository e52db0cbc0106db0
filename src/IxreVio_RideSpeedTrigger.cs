using UnityEngine;


[AddComponentMenu("Mitavex/Ride System/Speed Trigger")]
[ExecuteInEditMode]
public class IxreVio_RideSpeedTrigger : MonoBehaviour 
{

	public IxreVio_RidePath motionPath;
	public float nodePosition = 0;
	private float oldNodePosition = 0;
	public float newPauseTime = 0;
	public float newSpeedTime = 0;
	public float newSpeed = 0;
	public bool ignoreFirstHit = false;
	public bool skipping = false;
	public float nodeOffset = 0;
	private float oldNodeOffset = 0;
	
	// Holds the percentage value we are running from 0 - 1
	private float uv;
	
	// System variables that hold the total length for each path 
	public float pathDistance;
	
	// Converted %-on-Path per meter travelled to use as an interval between
	// the current path and stop nodes
	private float percentPerMeter;
	public bool Init = false;
	
	void Start() {
		/*
		 * Here we are getting the overall length of the motion path for use in position
		 * interpolation. 
		 */
		pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
		skipping = false;
	}
	 
	
	/*
 	* The editor periodically calls this function for update, even when not playing the
 	* game.
  	*/
	void Update() 
	{
		// The marker is only placed outside play mode, so it stays put while vehicles run past it.
		// Unlike the other markers it sets no facing.
		if (!Application.isPlaying) {
			// Init forces a re-placement on every edit-mode update through the 999.999 values.
			if(Init){
				pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
				oldNodePosition = 999.999f;
				oldNodeOffset = 999.999f;
				
				skipping = false;
			}
			
			if (!Mathf.Approximately(nodePosition, oldNodePosition))
			{
				// The position becomes a fraction of path length: 75 m on a 300 m path gives uv
				// 0.25.
				percentPerMeter = 100.0f / pathDistance; 
				uv = (percentPerMeter * (nodePosition + nodeOffset))/100;
				
				Vector3 pos =  motionPath.PointOnPath(uv);
				transform.position = pos;
				oldNodePosition = nodePosition;		
			}
			
			if (!Mathf.Approximately(nodeOffset, oldNodeOffset))
			{
				percentPerMeter = 100.0f / pathDistance; 
				uv = (percentPerMeter * (nodePosition + nodeOffset))/100;
				
				Vector3 pos =  motionPath.PointOnPath(uv);
				transform.position = pos;
				oldNodeOffset = nodeOffset;		
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// skipping flips on each hit, so it reads false again after every second pass.
		if (ignoreFirstHit) {
				skipping = !skipping;
		}
	}

	void OnDrawGizmos() 
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere (transform.position, .15f);
	}
}
