/*
 * Fades the object's AudioSource in while a collider is inside its trigger and out after it
 * leaves. On entry, Sound plays and the volume rises 0.1 every 0.2 seconds. On exit, the volume
 * falls from 0.9 the same way and the source is paused. Each coroutine first calls StopCoroutine
 * with the other's name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[AddComponentMenu ("Mitavex/Sound Fade Up During Collision")]

public class IxreVio_Sound_FadeUp_During_Collision : MonoBehaviour {

	public AudioClip Sound;

        

public virtual IEnumerator OnTriggerEnter () {
		StopCoroutine ("OnTriggerExit");

				GetComponent<AudioSource>().clip = Sound;
				GetComponent<AudioSource>().Play ();

				for (int i = 1; i < 11; i++) {
						GetComponent<AudioSource>().volume = i * 0.1f;
						yield return new WaitForSeconds(0.2f);
				}
				GetComponent<AudioSource>().volume = 10;
		}
	
public virtual IEnumerator OnTriggerExit () {
		StopCoroutine ("OnTriggerEnter");

				GetComponent<AudioSource>().clip = Sound;

				for (int i = 9; i > 0; i--) {
						GetComponent<AudioSource>().volume = i * 0.1f;
						yield return new WaitForSeconds(0.2f);
				}	
		GetComponent<AudioSource>().Pause ();
				GetComponent<AudioSource>().volume = 0;

		}
}
