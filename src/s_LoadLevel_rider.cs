/*
 * Controls the ride view: e restores time and reloads the outside scene, w swaps back to the
 * walker at the camera's position, and the frame overlays follow zzz_stayalive.ftoggle.
 */
using UnityEngine;

public class s_LoadLevel_rider : MonoBehaviour {
public GUIText msg;
public GameObject walker;
public GameObject rider;
public GameObject music;
public GameObject camera;
public GameObject mapcard;
public GameObject myFrame;
public GameObject myFrame2;

	void OnGUI(){
		// Written on every GUI event, so any load started from here carries location code 11.
		levelfinder.location_change = 11;
        	if (Event.current.Equals(Event.KeyboardEvent("e"))) { //exit ride
			Time.timeScale = 1f;
                	Application.LoadLevel("JII_S1_Outside");
        	}
	if (Event.current.Equals(Event.KeyboardEvent("w"))) {
			Time.timeScale = 1f;
			music.GetComponent<AudioSource>().Pause();
			walker.SetActive(true);
			walker.transform.position = camera.transform.position;
			rider.SetActive(false);
			mapcard.GetComponent<GUITexture>().enabled = false;
                        myFrame.GetComponent<GUITexture>().enabled = false;
		 	myFrame2.GetComponent<GUITexture>().enabled = true;
        	}
		// Checked after the keys, so this decides the frames after each event, including one where
		// w was pressed.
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
