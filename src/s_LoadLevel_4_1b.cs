/*
 * A trigger that, when any collider enters, shows an overlay, stores location code 15 and loads
 * the outside scene.
 */
using UnityEngine;

public class s_LoadLevel_4_1b : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	void OnTriggerEnter (Collider other) {
		myObject.GetComponent<GUITexture>().enabled = true;
		levelfinder.location_change = 15;
		Application.LoadLevel("JII_S1_Outside");
	}	
	void Start () {
		myObject.GetComponent<GUITexture>().enabled = false;
		GameObject go = GameObject.Find("LevelManager");
                // Without a LevelManager, msg keeps its text and nothing is bumped.
                if (go!=null) {
			msg.text = " ";
			go.GetComponent<s_LevelManager>().bumpTimes();
		}
	}
}
