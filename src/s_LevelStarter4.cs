/*
 * On scene start, moves target to startPosition, startPosition2 or startPosition3 when
 * levelfinder.location_change is 41, 42 or 43, copying both position and rotation. Any other value
 * leaves target in place.
 */
using UnityEngine;

public class s_LevelStarter4 : MonoBehaviour {
	
	public GameObject target;
	public Transform startPosition;
	
	public Transform startPosition2;
	
	public Transform startPosition3;
	
	// Use this for initialization
	void Start () 
	{
		if (levelfinder.location_change == 41) {
			target.transform.position = startPosition.position;
			target.transform.rotation = startPosition.rotation;
		}
		
		if (levelfinder.location_change == 42) {
			target.transform.position = startPosition2.position;
			target.transform.rotation = startPosition2.rotation;
		}
		
		if (levelfinder.location_change == 43) {
			target.transform.position = startPosition3.position;
			target.transform.rotation = startPosition3.rotation;
		}	
		
	}
}
