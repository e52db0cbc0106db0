/*
 * Fades the AudioSource up while a collider stays in the trigger and down after it leaves. The
 * fade-in takes ten steps of 0.2 seconds, about 2 seconds. The fade-out runs nine steps from 0.9,
 * then pauses the source and zeroes its volume. Each side calls StopCoroutine on the other by
 * name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlaySound : MonoBehaviour {

    public AudioClip Sound;

        

public virtual IEnumerator OnTriggerEnter () {
	    StopCoroutine ("OnTriggerExit");

	    GetComponent<AudioSource>().clip = Sound;
	    GetComponent<AudioSource>().Play ();

	    for (int i = 1; i < 11; i++)
	    {
		    GetComponent<AudioSource>().volume = i * 0.1f;
		    yield return new WaitForSeconds(0.2f);
	    }
	    GetComponent<AudioSource>().volume = 10;
    }
	
public virtual IEnumerator OnTriggerExit () {
	    StopCoroutine ("OnTriggerEnter");

	    GetComponent<AudioSource>().clip = Sound;

	    for (int i = 9; i > 0; i--)
	    {
		    GetComponent<AudioSource>().volume = i * 0.1f;
		    yield return new WaitForSeconds(0.2f);
	    }    
	    GetComponent<AudioSource>().Pause ();
	    GetComponent<AudioSource>().volume = 0;

        }
}
