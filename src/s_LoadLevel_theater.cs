using UnityEngine;

public class s_LoadLevel_theater : MonoBehaviour {

public GameObject myFrame;

	void OnGUI(){
		// Checked every OnGUI call so the frame tracks the shared h toggle.
		if (zzz_stayalive.ftoggle) {
			myFrame.GetComponent<GUITexture>().enabled = true;
                }
                else {
			myFrame.GetComponent<GUITexture>().enabled = false;
		}
	}
}
