/*
 * A trigger that loads scene JII_S4_Works only once level 3 has fully streamed, after showing
 * myObject's texture and setting the location code to 41. Otherwise it shows myObject2's texture
 * until the collider leaves.
 */
using UnityEngine;

public class s_LoadLevel_1_4a : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		if (Application.GetStreamProgressForLevel(3) == 1)
		{
			myObject.GetComponent<GUITexture>().enabled = true;
			// Code 41 matches s_LevelStarter4's first case, which places target at startPosition.
			levelfinder.location_change = 41;
			
			Application.LoadLevel("JII_S4_Works");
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
