using UnityEngine;

public class s_LoadLevel_2_1 : MonoBehaviour {
public GUIText msg;
public GameObject myObject;
	void OnTriggerEnter (Collider other) {
       		// timeScale persists across level loads, so it is reset before leaving.
       		Time.timeScale = 1;
		GUITexture script = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		script.enabled = true;
		// Code for this exit; each trigger class writes its own, 11 to 16.
		levelfinder.location_change = 11;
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
