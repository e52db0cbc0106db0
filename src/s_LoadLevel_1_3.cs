using UnityEngine;

public class s_LoadLevel_1_3 : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		// Level 2 must be fully streamed first. Otherwise myObject2 shows until the visitor leaves
		// the trigger.
		if (Application.GetStreamProgressForLevel(2) == 1)
		{
			GUITexture gui = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
			gui.enabled = true;
			// The next scene's starter reads this value, so it must be set before LoadLevel.
			levelfinder.location_change = 31;
			string msg = "JII_S3_Theater";
			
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
		
    	if (go != null)
    	{
    		s_LevelManager lMan = go.GetComponent<s_LevelManager>();
    		string msg = " ";
    		// this.msg is the GUIText field, since the local string msg shadows it.
    		this.msg.text = (msg);
		
    		lMan.bumpTimes();
    	}
	}
}
