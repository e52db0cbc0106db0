/*
 * Places a trigger on a ride path at nodePosition plus nodeOffset meters, also while editing, and
 * reacts to colliders carrying QUAREREN_RideEngine: entering restarts the AudioSource on FxObject
 * when turnOn is set, and leaving deactivates FxObject when turnOff is set. Update re-places the
 * node whenever either value changes, using the path length read in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class QUAREREN_RideFXTrigger : MonoBehaviour {
	public GameObject FxObject;
	public IxreVio_RidePath motionPath;        // move train along this path
	public float nodePosition;
	private float oldNodePosition;
	public bool turnOn;
	public bool turnOff;
	public bool ignoreFirstHit;
	private bool skipping;
	public float nodeOffset;
	private float oldNodeOffset;
	
	private float uv;               // path percentage in a 0 to 1 range
	private float pathDistance;

	
	private float percentPerMeter;	
	
	/// <summary>
	/// While this is true, the old values are reset to a sentinel on every frame, so the node is
	/// re-placed each frame rather than once.
	/// </summary>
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
			// Meters become the 0 to 1 path range: a 200 m path with node 50 and offset 0 gives
			// percentPerMeter 0.5 and uv 0.25.
			uv = percentPerMeter * (nodePosition + nodeOffset)/100f ;
			Vector3 pos = motionPath.PointOnNormalizedPath(uv);
			Vector3 norm = motionPath.NormalOnNormalizedPath(uv);
			transform.position = pos;
			transform.forward = norm;
			
			oldNodePosition = nodePosition;
		}

		// A change to either value re-places the node from the sum, but each block records only
		// its own old value.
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
		
			// this is for AUDIO
		if (turnOn && other.gameObject.GetComponent<QUAREREN_RideEngine>()){
			// Only a collider with QUAREREN_RideEngine starts the sound. Stop then Play restarts the
			// clip even if it is playing.
			FxObject.GetComponent<AudioSource>().Stop();
			FxObject.GetComponent<AudioSource>().Play();
		}
	}
	
	void OnTriggerExit(Collider other){
		
		if (turnOff && other.gameObject.GetComponent<QUAREREN_RideEngine>()){
			FxObject.SetActive(false);
		}
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(transform.position, 0.15f);
	}
		
}
