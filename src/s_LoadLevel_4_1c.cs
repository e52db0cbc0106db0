using UnityEngine;

public class s_LoadLevel_4_1c : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	/// <summary>
	/// Fires for any entering collider; other is not checked.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		script.enabled = true;
		// Exit code 16, the highest of the trigger codes.
		levelfinder.location_change = 16;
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
