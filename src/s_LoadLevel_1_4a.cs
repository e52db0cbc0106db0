using UnityEngine;

public class s_LoadLevel_1_4a : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		// Level 3 must be fully streamed before loading. Otherwise myObject2 shows until exit.
		if (Application.GetStreamProgressForLevel(3) == 1)
		{
			GUITexture gui = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
			gui.enabled = true;
			// Code 41 makes s_LevelStarter4 use startPosition.
			levelfinder.location_change = 41;
			string msg = "JII_S4_Works";
			
			Application.LoadLevel(msg);
		}
		
		else
		{
			GUITexture gui2 = myObject2.GetComponent(typeof(GUITexture)) as GUITexture;
			gui2.enabled = true;
		}
			
	}
	
	void OnTriggerExit(Collider other)
	{
			GUITexture gui2 = myObject2.GetComponent(typeof(GUITexture)) as GUITexture;
			gui2.enabled = false;
	}

	void Start()
	{
		GUITexture gui = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
		gui.enabled = false;
		
		GUITexture gui2 = myObject2.GetComponent(typeof(GUITexture)) as GUITexture;
		gui2.enabled = false;
		
		GameObject go = GameObject.Find("LevelManager");
		
    	// Without a LevelManager object, the message text is left as it is and nothing is counted.
    	if (go != null)
    	{
    		s_LevelManager lMan = go.GetComponent<s_LevelManager>();
    		string msg = " ";
    		this.msg.text = (msg);
		
    		lMan.bumpTimes();
    	}
	}
}
