using UnityEngine;

/// <summary>
/// Marker holding rotation settings for one spot on the path. On a hit it only flips skipping;
/// nothing in this class applies the rotation fields.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Mitavex/Ride System/Rotate Trigger")]
public class IxreVio_RideRotateTrigger : MonoBehaviour 
{

	public IxreVio_RidePath motionPath;
	public float nodePosition = 0;
	private float oldNodePosition = 0;
	public bool ignoreFirstHit = false;
	public bool skipping = false;
	public bool counterclock = false;
	public float newRotateTarget = 0.0f;
	public float newRotateSpeed = 0;
	public float newFullSpins = 0;
	public float nodeOffset = 0;
	private float oldNodeOffset = 0;
	
	// Holds the percentage value we are running from 0 - 1
	private float uv;
	
	// System variables that hold the total length for each path 
	private float pathDistance;
	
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
		// While Init is set, the 999.999 values force a re-placement every frame and skipping is
		// cleared.
		if(Init){
			pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
			oldNodePosition = 999.999f;
			oldNodeOffset = 999.999f;
			
			skipping = false;
		}
		
		// uv = (nodePosition + nodeOffset) / pathDistance, so 30 m on a 120 m path gives 0.25. The
		// marker also faces along the path normal.
		if (!Mathf.Approximately(nodePosition, oldNodePosition))
		{
			percentPerMeter = 100.0f / pathDistance; 
			uv = (percentPerMeter * (nodePosition + nodeOffset))/100;
			
			Vector3 pos =  motionPath.PointOnPath(uv);
			Vector3 norm = motionPath.NormalOnNormalizedPath(uv);
			transform.position = pos;
			transform.forward = norm;
			oldNodePosition = nodePosition;		
		}
		
		if (!Mathf.Approximately(nodeOffset, oldNodeOffset))
		{
			percentPerMeter = 100.0f / pathDistance; 
			uv = (percentPerMeter * (nodePosition + nodeOffset))/100;
			
			Vector3 pos =  motionPath.PointOnPath(uv);
			Vector3 norm = motionPath.NormalOnNormalizedPath(uv);
			transform.position = pos;
			transform.forward = norm;
			oldNodeOffset = nodeOffset;		
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Without ignoreFirstHit, skipping stays false. With it, skipping is true after odd hits
		// and false after even ones.
		if (ignoreFirstHit) {
				skipping = !skipping;
		}
	}
	
	void OnDrawGizmos() 
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere (transform.position, .15f);
	}
}
