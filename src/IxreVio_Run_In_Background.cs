using UnityEngine;

/// <summary>
/// Both settings are applied once in Start; changing the fields later has no effect.
/// </summary>
[System.Serializable]
[AddComponentMenu ("Mitavex/Run In Background")]


public class IxreVio_Run_In_Background : MonoBehaviour {

	//Set to true to Run in Background
	public bool RunInBackground = true;

	//Set to true to hide the cursor
	public bool HideCursor = true;

	// Use this for initialization
	public virtual void  Start (){

		//Run in Background
		Application.runInBackground = RunInBackground;


		//Hide Cursor
		Cursor.visible = !HideCursor;
 


	


	}
}
