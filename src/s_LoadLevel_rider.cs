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
		// Written on every OnGUI call, so the walk and ride share exit code 11.
		levelfinder.location_change = 11;
		var level = "JII_S1_Outside";
        	if (Event.current.Equals(Event.KeyboardEvent("e"))) { //exit ride
			// Reset before leaving; timeScale persists across level loads.
			Time.timeScale = 1f;
                	Application.LoadLevel(level);
        	}
	if (Event.current.Equals(Event.KeyboardEvent("w"))) {
			Time.timeScale = 1f;
			music.GetComponent<AudioSource>().Pause();
			walker.SetActive(true);
			// Moving the walker to the camera starts the walk where the ride view was.
			walker.transform.position = camera.transform.position;
			rider.SetActive(false);
			GUITexture script2 = mapcard.GetComponent(typeof(GUITexture)) as GUITexture;
                               		 script2.enabled = false;
                        GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
               		script3.enabled = false;
		 	GUITexture script4 = myFrame2.GetComponent(typeof(GUITexture)) as GUITexture;
			script4.enabled = true;
        	}
		// Runs after the key handling in the same call, so it decides the final state of both
		// frames.
		if (zzz_stayalive.ftoggle) {
			GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
                                script3.enabled = true;
				GUITexture script4 = myFrame2.GetComponent(typeof(GUITexture)) as GUITexture;
                                script4.enabled = false;

                }
                else {

			GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
                        script3.enabled = false;
			GUITexture script4 = myFrame2.GetComponent(typeof(GUITexture)) as GUITexture;
                                script4.enabled = false;

		}
	}

	void Start () {
		GUITexture script3 = mapcard.GetComponent(typeof(GUITexture)) as GUITexture;
                script3.enabled = false;
	}
}
