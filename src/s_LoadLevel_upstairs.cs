using UnityEngine;

public class s_LoadLevel_upstairs : MonoBehaviour {

public GUIText msg;
public GameObject mapcard;
public GameObject myObject;
public GameObject myObject2;
public GameObject myFrame;
/// <summary>
/// Must start false to match the map Start hides; otherwise the first m press appears to do
/// nothing.
/// </summary>
public bool mtoggle = false;

	void OnGUI(){
		// Matches only the key-down event, so each press flips mtoggle once.
		if (Event.current.Equals(Event.KeyboardEvent("m"))) { // map
                       		 mtoggle = !mtoggle;
                       		 if (mtoggle) {
                               		 mapcard.GetComponent<GUITexture>().enabled = true;
                       		 }
                       		 else {
                               		 mapcard.GetComponent<GUITexture>().enabled = false;
                       		 }
        	}
		// ftoggle is shared by every scene, so the frame state set by h carries over.
		if (zzz_stayalive.ftoggle) {
			myFrame.GetComponent<GUITexture>().enabled = true;
                	}
                else {
			myFrame.GetComponent<GUITexture>().enabled = false;
		}
	}

	void Start () {
		myObject.GetComponent<GUITexture>().enabled = false;
		myObject2.GetComponent<GUITexture>().enabled = false;
		mapcard.GetComponent<GUITexture>().enabled = false;
	}
}
