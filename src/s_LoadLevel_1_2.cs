using UnityEngine;

public class s_LoadLevel_1_2 : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		// The scene loads only once level 1 is fully streamed (progress 1). Until then myObject2
		// is shown, and it is hidden again on exit.
		if (Application.GetStreamProgressForLevel(1) == 1)
		{
			GUITexture gui = myObject.GetComponent(typeof(GUITexture)) as GUITexture;
			gui.enabled = true;
			// This is set before loading so the next scene's starter reads 21.
			levelfinder.location_change = 21;
			string msg = "JII_S2_Ride";
			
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
		
		// The counter is bumped only when an object named LevelManager exists.
		GameObject go = GameObject.Find("LevelManager");
		
    	if (go != null)
    	{
    		s_LevelManager lMan = go.GetComponent<s_LevelManager>();
    		string msg = " ";
    		this.msg.text = (msg);
		
    		lMan.bumpTimes();
    	}
	}
}
