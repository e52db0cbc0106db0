/*
 * Crossfades looping background music between four zones. Awake gives this GameObject one
 * AudioSource per zone clip. Other code sets MusicZone to a value from 1 to 4 and raises
 * MusicChange. On the next Update, if the zone differs from the last one handled, a fade-in
 * coroutine starts for the new zone's source and fade-out coroutines start for the other three.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class MusicManager : MonoBehaviour
{	public	 AudioClip	OutdoorBGM		;
	public	 AudioClip	LowerLobbyBGM		;
	public	 AudioClip	UpperLobbyBGM		;
	public	 AudioClip	TheaterLobbyBGM	;
	public int	MusicZone	;
	// 1 Outdoor zone
	// 2 Lower Lobby zone
	// 3 Upper Lobby zone
	// 4 Theater Lobby zone
	public bool MusicChange	;
	/// <summary>
	/// Last zone acted on; if MusicZone is signalled again with this same value, Update does
	/// nothing.
	/// </summary>
	public int oldMusicZone	;
	AudioSource	audioZone1;
	AudioSource	audioZone2;
	AudioSource	audioZone3;
	AudioSource	audioZone4;
	

	/// <summary>
	/// The new source is a separate component on this GameObject, so all four zone sources live
	/// side by side and play independently.
	/// </summary>
	public virtual AudioSource AddAudio (AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
	
	/// <summary>
	/// Sources are added at runtime with playOnAwake off, so nothing plays until a zone change
	/// starts a PlayZone coroutine.
	/// </summary>
	public virtual void Awake() {
		audioZone1 = AddAudio(OutdoorBGM, true, false, 0.5f);
		audioZone2 = AddAudio(LowerLobbyBGM, true, false, 0.5f);
		audioZone3 = AddAudio(UpperLobbyBGM, true, false, 0.5f);
		audioZone4 = AddAudio(TheaterLobbyBGM, true, false, 0.5f);
	}

	public virtual void Update()
	{	if(MusicChange == true){
		// Clearing the flag first makes each request run once, even when the zone is unchanged.
		MusicChange = false;
		if (MusicZone != oldMusicZone){

		   if (MusicZone == 1) {
				  StartCoroutine("PlayZone1");
				  StartCoroutine("StopZone2");
				  StartCoroutine("StopZone3");
				  StartCoroutine("StopZone4");
		   }else if (MusicZone == 2) {
				   StartCoroutine("PlayZone2");
				   StartCoroutine("StopZone1");
		          StartCoroutine("StopZone3");
		          StartCoroutine("StopZone4");
		    }else if (MusicZone == 3) {
		         StartCoroutine("PlayZone3");
		         StartCoroutine("StopZone1");
		         StartCoroutine("StopZone2");
                 StartCoroutine("StopZone4");
		  }else if (MusicZone == 4) {
                 StartCoroutine("PlayZone4");
                 StartCoroutine("StopZone1");
                 StartCoroutine("StopZone2");
                 StartCoroutine("StopZone3");
	 	  }

		// This is updated even when MusicZone is outside 1–4; in that case no coroutine starts and
		// the current music keeps playing.
		oldMusicZone=MusicZone;
		}
		}
	}
	
	public virtual IEnumerator PlayZone1()
	{
		// This halts any fade-out of the same source that was started by name, so the two loops
		// don't both set its volume.
		StopCoroutine("StopZone1");
		audioZone1.Play();
		// Volume rises from 0.1 to 1.0 in ten steps, with a 0.1 second wait after each step.
		for (int i=1;i<11;++i) {
			audioZone1.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		audioZone1.volume=10;

	}
	
	public virtual IEnumerator StopZone1()
	{
		StopCoroutine("PlayZone1");
		// Volume steps down from 0.9 to 0.1 whatever its current level, then the source is paused.
		for (int i=9;i>0;--i) {
			audioZone1.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);

		}
		audioZone1.Pause();
		audioZone1.volume = 0;
	}

	/// <summary>
	/// Zones 2 to 4 repeat zone 1's fade-in and fade-out pattern on their own sources.
	/// </summary>
	public virtual IEnumerator PlayZone2()
	{
		StopCoroutine("StopZone2");
		audioZone2.Play();
		for (int i=1;i<11;++i) {
			audioZone2.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		audioZone2.volume=10;
	}
	
	public virtual IEnumerator StopZone2()
	{

		StopCoroutine("PlayZone2");
		for (int i=9;i>0;--i) {
			audioZone2.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		audioZone2.Pause();
		audioZone2.volume = 0;
	}

	public virtual IEnumerator PlayZone3()
	{
		StopCoroutine("StopZone3");
		audioZone3.Play();
		for (int i=1;i<11;++i) {
			audioZone3.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);

		}
		audioZone3.volume=10;
	}
	
	public virtual IEnumerator StopZone3()
	{

		StopCoroutine("PlayZone3");
		for (int i=9;i>0;--i) {
			audioZone3.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);

		}
		audioZone3.Pause();
		audioZone3.volume = 0;
	}

	public virtual IEnumerator PlayZone4()
	{
		StopCoroutine("StopZone4");
		audioZone4.Play();
		for (int i=1;i<11;++i) {
			audioZone4.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);

		}
		audioZone4.volume=10;
	}
	
	public virtual IEnumerator StopZone4()
	{

		StopCoroutine("PlayZone4");
		for (int i=9;i>0;--i) {
			audioZone4.volume = i*0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		audioZone4.Pause();
		audioZone4.volume = 0;
	}

}
