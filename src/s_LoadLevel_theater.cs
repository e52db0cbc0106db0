using UnityEngine;

public class s_LoadLevel_theater : MonoBehaviour {

public GameObject myFrame;

	void OnGUI(){
		// Checked every OnGUI call so the frame tracks the shared h toggle.
		if (zzz_stayalive.ftoggle) {
			GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
                                script3.enabled = true;
                }
                else {
			GUITexture script3 = myFrame.GetComponent(typeof(GUITexture)) as GUITexture;
			script3.enabled = false;	
		}
	}
}
