/*
 * Controls the walking view by key: e reloads the outside scene, m toggles the map, r switches to
 * the rider with music, l toggles a flashlight, and the frame overlays follow
 * zzz_stayalive.ftoggle.
 */
using UnityEngine;

public class s_LoadLevel_walker : MonoBehaviour {
public GUIText msg;
public GameObject walker;
public GameObject rider;
public GameObject music;
public GameObject mapcard;
public GameObject myFrame;
public GameObject myFrame2;
public bool mtoggle = false;
public bool flight = false;
public GameObject flashlight;

	void OnGUI(){
		// Set on each GUI event, so the outside scene loaded by e receives location code 11.
		levelfinder.location_change = 11;
        	if (Event.current.Equals(Event.KeyboardEvent("e"))) { //exit walk
			Time.timeScale = 1f;
                	Application.LoadLevel("JII_S1_Outside");
			mapcard.GetComponent<GUITexture>().enabled = false;
        	}
        	if (Event.current.Equals(Event.KeyboardEvent("m"))) { // map
                       		 mtoggle = !mtoggle;
                       		 if (mtoggle) {
                               		 mapcard.GetComponent<GUITexture>().enabled = true;
                       		 }
                       		 else {
                               		 mapcard.GetComponent<GUITexture>().enabled = false;
                       		 }
        	}
        	// Counterpart of the rider's w key: enables rider, disables this walker, starts the
        	// music and hides the map and walking frame.
        	if (Event.current.Equals(Event.KeyboardEvent("r"))) {
			rider.SetActive(true);
			walker.SetActive(false);
                        music.GetComponent<AudioSource>().Play();
			mapcard.GetComponent<GUITexture>().enabled = false;
                        myFrame.GetComponent<GUITexture>().enabled = false;
		 	myFrame2.GetComponent<GUITexture>().enabled = true;
        	}
		if (Event.current.Equals(Event.KeyboardEvent("l"))) {
		// flight starts false, so the first l press sets the flashlight active and the next one
		// deactivates it.
		flight = !flight;
                       		 if (flight) {
					flashlight.SetActive(true);
					}
				else {
					flashlight.SetActive(false);	
				}
		}
		// Evaluated last, so it overrides the frames set by r in the same event.
		if (zzz_stayalive.ftoggle) {
			myFrame.GetComponent<GUITexture>().enabled = true;
				myFrame2.GetComponent<GUITexture>().enabled = false;

                }
                else {

			myFrame.GetComponent<GUITexture>().enabled = false;
			myFrame2.GetComponent<GUITexture>().enabled = false;

		}
	}

	void Start () {
		mapcard.GetComponent<GUITexture>().enabled = false;
	}
}
