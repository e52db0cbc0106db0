using UnityEngine;

public class s_LoadLevel_4_1b : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	void OnTriggerEnter (Collider other) {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		script.enabled = true;
		// Exit code 15; sibling triggers use 11 to 14 and 16.
		levelfinder.location_change = 15;
		var level = "JII_S1_Outside";
		Application.LoadLevel(level);
	}	
	void Start () {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
                script.enabled = false;
		// Found by name, so the manager must be called exactly LevelManager.
		GameObject go = GameObject.Find("LevelManager");
                if (go!=null) {
                        s_LevelManager spy = go.GetComponent<s_LevelManager>();
			var titleset = " ";
			msg.text = titleset;	
			spy.bumpTimes();
		}
	}
}
