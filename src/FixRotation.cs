using UnityEngine;

public class FixRotation : MonoBehaviour {
	
	Quaternion rotation;
	
	// Use this for initialization
	void Awake () {
		// Captures the world rotation once, before any Update runs.
		rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// LateUpdate runs after every Update, so any rotation applied this frame is undone.
		transform.rotation = rotation;
	}
}
