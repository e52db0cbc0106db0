/*
 * A trigger that loads scene JII_S4_Works only once level 3 has fully streamed, after showing
 * myObject's texture and setting the location code to 43. Otherwise it shows myObject2's texture
 * until the collider leaves.
 */
using UnityEngine;

public class s_LoadLevel_1_4c : MonoBehaviour 
{
	
	
	public GUIText msg;
	
	public GameObject myObject;
	
	public GameObject myObject2;
	
	void OnTriggerEnter(Collider other)
	{
		if (Application.GetStreamProgressForLevel(3) == 1)
		{
			myObject.GetComponent<GUITexture>().enabled = true;
			// Code 43 matches s_LevelStarter4's third case, which places target at startPosition3.
			levelfinder.location_change = 43;
			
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
