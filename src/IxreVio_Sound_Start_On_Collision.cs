/*
 * Plays Sound from the object's AudioSource each time a collider enters its trigger. Leaving does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Mitavex/Sound Start on Collision")]


public class IxreVio_Sound_Start_On_Collision : MonoBehaviour {

	public AudioClip Sound;

        

public virtual void  OnTriggerEnter ( Collider other   ){
	
		GetComponent<AudioSource>().clip = Sound;
		GetComponent<AudioSource>().Play ();
	
		GetComponent<AudioSource>().volume = 10;
	
	}
	
}
