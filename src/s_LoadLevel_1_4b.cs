using UnityEngine;

public class s_LoadLevel_1_4b : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		// Loading waits for level 3 to finish streaming, and myObject2 is shown in the meantime.
		if (Application.GetStreamProgressForLevel(3) == 1)
		{
			GUITexture gui = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
			gui.enabled = true;
			// This loads the same scene as 1_4a, but code 42 picks startPosition2 in
			// s_LevelStarter4.
			levelfinder.location_change = 42;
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
		
    	// The text is cleared and the counter bumped only if an object named LevelManager exists.
    	if (go != null)
    	{
    		s_LevelManager lMan = go.GetComponent<s_LevelManager>();
    		string msg = " ";
    		this.msg.text = (msg);
		
    		lMan.bumpTimes();
    	}
	}
}
