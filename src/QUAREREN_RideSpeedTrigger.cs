/*
 * Marks a speed change on a ride path. On entry the lead engine copies newSpeed, newPauseTime and
 * newSpeedTime: it pauses when the pause time is above zero, and it eases from its current speed
 * over newSpeedTime, or switches at once when that time is zero or less.
 */
using UnityEngine;

[ExecuteInEditMode]
public class QUAREREN_RideSpeedTrigger : MonoBehaviour {
	
	public IxreVio_RidePath motionPath;        // move train along this path
	public float nodePosition;
	private float oldNodePosition;
	public float newPauseTime;
	public float newSpeedTime;
	public float newSpeed;
	public bool ignoreFirstHit;
	public bool skipping;
	public float nodeOffset;
	private float oldNodeOffset;
	
	private float uv;               // path percentage in a 0 to 1 range
	public float pathDistance;

	
	private float percentPerMeter;	
	
	public bool Init;                   // re-read the path and reposition the node
	
	void Start () {
		pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
		skipping = false;
	}
	
	
	void Update () {
		
		// Placement runs only outside play mode, so moving the node while playing does nothing;
		// unlike the other triggers, this one sets only its position and not its facing.
		if(!Application.isPlaying){
			
		if (Init){
			pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
			oldNodePosition = 999.999f;
			oldNodeOffset = 999.999f;
			skipping = false;
		}
		if (Mathf.Approximately(nodePosition, oldNodePosition)){
		} else {
			percentPerMeter = 100f/ pathDistance;
			uv = percentPerMeter * (nodePosition + nodeOffset)/100f ;
			Vector3 pos = motionPath.PointOnNormalizedPath(uv);
			transform.position = pos;
			
			oldNodePosition = nodePosition;
		}

		if (Mathf.Approximately(nodeOffset, oldNodeOffset)){
		} else {
			percentPerMeter = 100f/ pathDistance;
			uv = percentPerMeter * (nodePosition + nodeOffset)/100f ;
			Vector3 pos = motionPath.PointOnNormalizedPath(uv);
			transform.position = pos;
			
			oldNodeOffset = nodeOffset;
		}
			
		}

	}
	
	

	void OnTriggerEnter(Collider other){
		
		// With ignoreFirstHit set, skipping flips on every entry, and the lead engine skips this
		// trigger while it is true.
		if (ignoreFirstHit){
				skipping = !skipping;
		}

	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 0.15f);
	}
		
}
