using UnityEngine;

public class s_LoadLevel_outside : MonoBehaviour {

public GUIText msg;
public GameObject mapcard;
public GameObject myObject;
public GameObject myObject2;
public GameObject myFrame;
/// <summary>
/// Start hides the map, so mtoggle must start false or the first m press shows nothing.
/// </summary>
public bool mtoggle = false;

	void OnGUI(){
       		// OnGUI runs several times a frame, but only the key-down event matches, so one press
       		// toggles once.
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
		// Re-applied on every OnGUI call so the frame follows the h key handled in zzz_stayalive.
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
