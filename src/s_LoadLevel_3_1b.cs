using UnityEngine;

public class s_LoadLevel_3_1b : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	void OnTriggerEnter (Collider other) {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		script.enabled = true;
		// Exit code 13; sibling triggers use 11, 12 and 14 to 16.
		levelfinder.location_change = 13;
		var level = "JII_S1_Outside";
		Application.LoadLevel(level);
	}	
	void Start () {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
                script.enabled = false;
		// Without a LevelManager, msg keeps its text and bumpTimes is not called.
		GameObject go = GameObject.Find("LevelManager");
                if (go!=null) {
                        s_LevelManager spy = go.GetComponent<s_LevelManager>();
			var titleset = " ";
			msg.text = titleset;	
			spy.bumpTimes();
		}
	}
}
