/*
 * Plays Sound from the object's AudioSource when a collider enters the trigger. When the collider
 * leaves, the source is paused and its volume set to 0.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Mitavex/Sound On During Collision")]


public class IxreVio_Sound_On_During_Collision : MonoBehaviour {

	public AudioClip Sound;

        

public virtual void  OnTriggerEnter (){
		StopCoroutine ("OnTriggerExit");

				GetComponent<AudioSource>().clip = Sound;
				GetComponent<AudioSource>().Play ();

		GetComponent<AudioSource>().volume = 10;

		}
	
public virtual void  OnTriggerExit (){
		StopCoroutine ("OnTriggerEnter");

				GetComponent<AudioSource>().clip = Sound;


		GetComponent<AudioSource>().Pause ();
		GetComponent<AudioSource>().volume = 0;

		}
}
