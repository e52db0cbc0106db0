using UnityEngine;

public class s_LoadLevel_4_1a : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	void OnTriggerEnter (Collider other) {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		script.enabled = true;
		// Exit code 14; unlike s_LoadLevel_2_1, timeScale is not reset here.
		levelfinder.location_change = 14;
		var level = "JII_S1_Outside";
		Application.LoadLevel(level);
	}	
	void Start () {
		// The overlay starts hidden; OnTriggerEnter shows it just before the load.
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
                script.enabled = false;
		GameObject go = GameObject.Find("LevelManager");
                if (go!=null) {
                        s_LevelManager spy = go.GetComponent<s_LevelManager>();
			var titleset = " ";
			msg.text = titleset;	
			spy.bumpTimes();
		}
	}
}
