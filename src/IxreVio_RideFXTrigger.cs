using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets Update snap the marker onto the path while it is moved in the scene view.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Mitavex/Ride System/FX Trigger")]
public class IxreVio_RideFXTrigger : MonoBehaviour 
{
	public GameObject FxObject; 
	public IxreVio_RidePath motionPath;
	public float nodePosition = 0;
	private float oldNodePosition = 0;
	public bool turnOn = false;
	public bool turnOff = false;
	public bool ignoreFirstHit = false;
	private bool skipping;
	public float nodeOffset = 0;
	private float oldNodeOffset = 0;
	
	// Holds the percentage value we are running from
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
		if(Init){
			pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
			// No marker should hold these values, so both checks below fire and the marker is
			// re-placed. This repeats every frame while Init stays set.
			oldNodePosition = 999.999f;
			oldNodeOffset = 999.999f;
			
			skipping = false;
		}
		
		// uv is the fraction of the path, (nodePosition + nodeOffset) / pathDistance. A 200 m path
		// with position 50 and offset 0 gives 0.25.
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
		if(turnOn) {
			// skipping flips on each pass, so the first pass is ignored and the effect changes on
			// every second one. Exit flips it only when enter does not.
			if (ignoreFirstHit) {
				skipping = !skipping;
				if(!skipping) 
					FxObject.SetActive(true);
			} else {
				FxObject.SetActive(true);
			}
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(turnOff) {
			if (ignoreFirstHit) {
				if(!turnOn)
					skipping = !skipping;
				if(!skipping) 
					FxObject.SetActive(false);
			} else {
				FxObject.SetActive(false);
			}						
		}
	}
	
	void OnDrawGizmos() 
	{
		Gizmos.color = Color.green;
		Gizmos.DrawSphere (transform.position, .15f);
	}
}
