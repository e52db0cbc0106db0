using UnityEngine;

public class levelfinder : MonoBehaviour {

	/// <summary>
	/// Because it is static, the code set before a scene load is still there when the next scene
	/// starts.
	/// </summary>
	public static int location_change = 0;
	
	// Use this for initialization
	void Awake () {
	
		DontDestroyOnLoad (gameObject);
	}
}
