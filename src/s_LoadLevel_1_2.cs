/*
 * A trigger that loads scene JII_S2_Ride only once level 1 has fully streamed, after showing
 * myObject's texture and setting the location code to 21. Otherwise it shows myObject2's texture
 * until the collider leaves.
 */
using UnityEngine;

public class s_LoadLevel_1_2 : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		if (Application.GetStreamProgressForLevel(1) == 1)
		{
			myObject.GetComponent<GUITexture>().enabled = true;
			// The code is set before the load so code in the next scene can read it.
			levelfinder.location_change = 21;
			
			Application.LoadLevel("JII_S2_Ride");
		}
		
		else
		{
			myObject2.GetComponent<GUITexture>().enabled = true;
		}
			
	}
	
	void OnTriggerExit(Collider other)
	{
			myObject2.GetComponent<GUITexture>().enabled = false;
	}

	void Start()
	{
		myObject.GetComponent<GUITexture>().enabled = false;
		
		myObject2.GetComponent<GUITexture>().enabled = false;
		
		// Start hides both textures. When a LevelManager object exists, it also blanks msg and
		// bumps that object's count.
		GameObject go = GameObject.Find("LevelManager");
		
    	if (go != null)
    	{
    		msg.text = " ";
		
    		go.GetComponent<s_LevelManager>().bumpTimes();
    	}
	}
}
