using UnityEngine;

/// <summary>
/// Runs in the editor too, so editing nodePosition or nodeOffset in the inspector moves the trigger
/// live.
/// </summary>
[ExecuteInEditMode]
public class RideTrigger : MonoBehaviour {
	
	// hook up this script in your trigger member of your trigger
	// get new position data
	public RidePath motionPath;
	public float nodePosition;
	/// <summary>
	/// Both old values start at zero, so a trigger at position 0 is placed only when its offset
	/// differs from zero.
	/// </summary>
	float oldNodePosition;
	public float newPauseTime; // seconds
	public float newSpeedTime; // seconds
	public float newSpeed; // in meters
	public bool newRotate; // needs to be triggerd
	public bool counterclock; // direction in eigther world or local
	public float newRotateDistance; // this is the measurement of desired rotation
	public float newRotateSpeed; // this is the speed
	public float nodeOffset;
	float oldNodeOffset;

	float uv;
	float pathDistance;
	float percentPerMeter;

	
	// Use this for initialization
	void Start () {
		
		// The path length is read once, so later changes to the path length are not seen here.
		pathDistance = motionPath.GetComponent<RidePath>().pathInMeters;
		
	}
	
	// Update is called once per frame
	void Update () {

		// position update
		if (Mathf.Approximately(nodePosition,oldNodePosition)) {
			// not dirty - update not needed
		}else {
			// dirty - update needed

			percentPerMeter = 100 / pathDistance; // convert meters per second to percent 
			// Equals (nodePosition + nodeOffset) / pathDistance, so 30 m plus 6 m on a 120 m path
			// gives 0.3.
			uv = (percentPerMeter * (nodePosition + nodeOffset)) / 100; // converts meters to normalized position
			
			// set triggerposition and rotation
			Vector3 pos = motionPath.PointOnPath(uv); // gets point in space
			Vector3 dir = motionPath.NormalOnNormalizedPath(uv); // gets normalized direction
			
			transform.position = pos; // sets position of node
			// Set Rotation to match path
			transform.forward = dir; // sets alignment with path
			oldNodePosition = nodePosition;
		}

		if (Mathf.Approximately (nodeOffset, oldNodeOffset)) {
			// not dirty
		}else {
			// dirty
			percentPerMeter = 100 / pathDistance; // convert meters per second to percent 
			uv = (percentPerMeter * (nodePosition + nodeOffset)) / 100; // converts meters to normalized position
			
			// set triggerposition and rotation
			Vector3 pos = motionPath.PointOnPath(uv); // gets point in space
			Vector3 dir = motionPath.NormalOnNormalizedPath(uv); // gets normalized direction
			
			transform.position = pos; // sets position of node
			// Set Rotation to match path
			transform.forward = dir; // sets alignment with path
			oldNodeOffset = nodeOffset;

		}
		
	} // end update
	
	void OnDrawGizmos() {
		
		// Cyan marks rotation triggers and red marks speed and pause triggers, matching the branch
		// RideEngine takes.
		if (newRotate) {
			
			Gizmos.color = Color.cyan;
			Gizmos.DrawWireSphere(transform.position, 0.25f);
			
			
		} else {
			
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(transform.position, 0.25f);
			
		}
		
		
	} // end gizmos
	
	}
