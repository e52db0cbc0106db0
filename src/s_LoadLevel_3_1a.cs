using UnityEngine;

public class s_LoadLevel_3_1a : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	/// <summary>
	/// Fires for any collider, since other is never checked.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		script.enabled = true;
		// Exit code 12; sibling triggers use 11 and 13 to 16.
		levelfinder.location_change = 12;
		var level = "JII_S1_Outside";
		Application.LoadLevel(level);
	}	
	void Start () {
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
