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
                               		 GUITexture script2 = mapcard.GetComponent(typeof(GUITexture)) as GUITexture;
                               		 script2.enabled = true;
                       		 }
                       		 else {
                               		 GUITexture script2 = mapcard.GetComponent(typeof(GUITexture)) as GUITexture;
                               		 script2.enabled = false;
                       		 }
        	}
		// ftoggle is shared by every scene, so the frame state set by h carries over.
		if (zzz_stayalive.ftoggle) {
			GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
                                script3.enabled = true;
                	}
                else {
			GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
			script3.enabled = false;	
		}
	}

	void Start () {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
                script.enabled = false;
		GUITexture script2 = myObject2.GetComponent(typeof(GUITexture)) as GUITexture;
                script2.enabled = false;
		GUITexture script3 = mapcard.GetComponent(typeof(GUITexture)) as GUITexture;
                script3.enabled = false;
	}
}
