/*
 * Marks a rotation point on a ride path, placed and faced along the path at nodePosition plus
 * nodeOffset meters the same way as the FX trigger. It carries the direction, target angle, speed
 * and extra spins that the ride engines copy when they enter it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class QUAREREN_RideRotateTrigger : MonoBehaviour {
	
	public IxreVio_RidePath motionPath;        // move train along this path
	public float nodePosition;
	private float oldNodePosition;
	public bool ignoreFirstHit;
	public bool skipping;
	public bool counterclock;
	public float newRotateTarget;
	public float newRotateSpeed;
	/// <summary>
	/// Added to the arc the engines compute, as whole turns: going clockwise from 90 to 30 is
	/// (360-90)+30 = 300 degrees, and one extra spin makes it 660.
	/// </summary>
	public float newFullSpins;
	public float nodeOffset;
	private float oldNodeOffset;
	
	private float uv;               // path percentage in a 0 to 1 range
	private float pathDistance;

	
	private float percentPerMeter;	
	
	public bool Init;                   // re-read the path and reposition the node
	
	void Start () {
		pathDistance = motionPath.GetComponent<IxreVio_RidePath>().pathInMeters;
		skipping = false;
	}
	
	
	void Update () {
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
			Vector3 norm = motionPath.NormalOnNormalizedPath(uv);
			transform.position = pos;
			transform.forward = norm;
			
			oldNodePosition = nodePosition;
		}

		if (Mathf.Approximately(nodeOffset, oldNodeOffset)){
		} else {
			percentPerMeter = 100f/ pathDistance;
			uv = percentPerMeter * (nodePosition + nodeOffset)/100f ;
			Vector3 pos = motionPath.PointOnNormalizedPath(uv);
			Vector3 norm = motionPath.NormalOnNormalizedPath(uv);
			transform.position = pos;
			transform.forward = norm;
			
			oldNodeOffset = nodeOffset;
		}
	}
	
	

	void OnTriggerEnter(Collider other){
		
		// Each entry by any collider flips skipping, so its value alternates between entries; the
		// engines ignore this trigger while it reads true.
		if (ignoreFirstHit){
				skipping = !skipping;
		}
	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere(transform.position, 0.15f);
	}
		
}
