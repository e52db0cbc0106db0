using UnityEngine;

public class s_LoadLevel_1_4c : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		// Loading needs level 3 fully streamed. Until then myObject2 stays visible while the
		// visitor is inside.
		if (Application.GetStreamProgressForLevel(3) == 1)
		{
			GUITexture gui = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
			gui.enabled = true;
			// Code 43 picks startPosition3 in s_LevelStarter4.
			levelfinder.location_change = 43;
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
		
    	// The text is cleared and the counter bumped only when LevelManager is found.
    	if (go != null)
    	{
    		s_LevelManager lMan = go.GetComponent<s_LevelManager>();
    		string msg = " ";
    		this.msg.text = (msg);
		
    		lMan.bumpTimes();
    	}
	}
}
