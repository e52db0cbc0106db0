/*
 * Toggles fast forward and pause from two keys, changing Time.timeScale and the music AudioSource
 * together. Fast forward sets the configured scale and music pitch, then returns both to 1. Pause
 * drops the scale near zero and pauses the music, then restores both. Each key is ignored while
 * the other mode is on, so both are never active.
 */
using UnityEngine;

[System.Serializable]
public class QUAREREN_Time_Transport : MonoBehaviour {

	public bool PauseOn;
	public string PauseSceneKey = "p";

	public bool FastForwardOn;
	public string FastForwardKey = "o";
	public float FastForwardSpeed = 5;
	public float FastForwardMusicSpeed = 2;

	/// <summary>
	/// Needs an AudioSource, since every toggle reaches it through GetComponent.
	/// </summary>
	public GameObject music;

	// Use this for initialization
	public virtual void Start () {

		PauseOn = false;
		FastForwardOn = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		//Toggle FastForward
		if (Input.GetKeyDown (FastForwardKey) && !PauseOn) {
				FastForwardOn = !FastForwardOn;
				if(FastForwardOn){
						Time.timeScale = FastForwardSpeed;
						music.GetComponent<AudioSource>().pitch = FastForwardMusicSpeed;
				}
				else if(!FastForwardOn){
						Time.timeScale = 1;
						music.GetComponent<AudioSource>().pitch = 1;
				}
		}	



		//Toggle
				if (Input.GetKeyDown (PauseSceneKey) && !FastForwardOn) {
				// If fast forward was switched on earlier in the same frame, this check sees it
				// and skips the pause.
				PauseOn = !PauseOn;
						if (PauseOn) {
								Time.timeScale = 0.0000001f; //Maintain enough Timestep for mouselook
							music.GetComponent<AudioSource>().Pause();
						}else if(!PauseOn){
								Time.timeScale = 1;
								music.GetComponent<AudioSource>().Play();
						}
				}


	
	}
}
