/*
 * Drives the outside scene's overlays: the m key toggles a map card, and a frame overlay is reset
 * on every GUI event to match the shared zzz_stayalive.ftoggle flag.
 */
using UnityEngine;

public class s_LoadLevel_outside : MonoBehaviour {

public GUIText msg;
public GameObject mapcard;
public GameObject myObject;
public GameObject myObject2;
public GameObject myFrame;
public bool mtoggle = false;

	void OnGUI(){
       		// mtoggle remembers map visibility between presses; Start hides the map, so the first
       		// press shows it.
       		if (Event.current.Equals(Event.KeyboardEvent("m"))) { // map
                       		 mtoggle = !mtoggle;
                       		 if (mtoggle) {
                               		 mapcard.GetComponent<GUITexture>().enabled = true;
                       		 }
                       		 else {
                               		 mapcard.GetComponent<GUITexture>().enabled = false;
                       		 }
        	}
		if (zzz_stayalive.ftoggle) {
			myFrame.GetComponent<GUITexture>().enabled = true;
                	}
                else {
			myFrame.GetComponent<GUITexture>().enabled = false;
		}
	}

	/// <summary>
	/// Hides both overlays and the map so the scene opens without them.
	/// </summary>
	void Start () {
		myObject.GetComponent<GUITexture>().enabled = false;
		myObject2.GetComponent<GUITexture>().enabled = false;
		mapcard.GetComponent<GUITexture>().enabled = false;
	}
}
