using UnityEngine;


/// <summary>
/// Keep on scene change.
/// </summary>

public class IxreVio_Keep_On_Scene_Change : MonoBehaviour 
{
	/// <summary>
	/// Static, so it lives across scene loads. It is never reset, so once set, no later copy is
	/// kept.
	/// </summary>
	static bool spawned = false;


	/// <summary>
	/// Checks for only one instance of Persistent around to prevent multiple ones.
	/// </summary>
	void Awake()
	{
		if (!spawned) 
		{
			spawned = true;
			DontDestroyOnLoad(this.gameObject);
		}
		else
			DestroyImmediate(this.gameObject);
	}

	void OnGUI()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

}
