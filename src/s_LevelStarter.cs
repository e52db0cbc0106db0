/*
 * On scene start, reads the static levelfinder.location_change code to place target at a start
 * transform and to pick a music zone on the MusicManager. Code 0 only sets zone 1 and leaves
 * target where it is. Codes 11 to 16 copy position and rotation from startPosition through
 * startPosition6 in order and set zones 2, 4, 1, 3, 3 and 3. Any other code changes nothing.
 */
using UnityEngine;

public class s_LevelStarter : MonoBehaviour {
	
	public GameObject target;
	public Transform startPosition;
	
	public Transform startPosition2;
	
	public Transform startPosition3;
	
	public Transform startPosition4;
	
	public Transform startPosition5;
	
	public Transform startPosition6;
	
	public MusicManager Musicman;
	
	// Use this for initialization
	void Start () {
	
		// The checks are separate ifs on one value, so at most one branch runs.
		if(levelfinder.location_change == 0) {
			// In every branch MusicZone is written before MusicChange is raised.
			Musicman.GetComponent<MusicManager>().MusicZone = 1;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
		if(levelfinder.location_change == 11) {
			// Rotation is copied as well as position, so target also takes the start transform's
			// facing.
			target.transform.position = startPosition.position;
			target.transform.rotation = startPosition.rotation;
			Musicman.GetComponent<MusicManager>().MusicZone = 2;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
		if (levelfinder.location_change == 12) {
			target.transform.position = startPosition2.position;
			target.transform.rotation = startPosition2.rotation;
			Musicman.GetComponent<MusicManager>().MusicZone = 4;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
		if (levelfinder.location_change == 13) {
			target.transform.position = startPosition3.position;
			target.transform.rotation = startPosition3.rotation;
			Musicman.GetComponent<MusicManager>().MusicZone = 1;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
		if (levelfinder.location_change == 14) {
			target.transform.position = startPosition4.position;
			target.transform.rotation = startPosition4.rotation;
			Musicman.GetComponent<MusicManager>().MusicZone = 3;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
		if (levelfinder.location_change == 15) {
			target.transform.position = startPosition5.position;
			target.transform.rotation = startPosition5.rotation;
			Musicman.GetComponent<MusicManager>().MusicZone = 3;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
		if (levelfinder.location_change == 16) {
			target.transform.position = startPosition6.position;
			target.transform.rotation = startPosition6.rotation;
			Musicman.GetComponent<MusicManager>().MusicZone = 3;
			Musicman.GetComponent<MusicManager>().MusicChange = true;
		}
		
	}
}
