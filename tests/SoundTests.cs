/*
 * Places four collision-sound scripts 10 m apart on the x axis and moves a small sphere into and
 * out of each one. It checks playback and volume. The fading kinds take one to two seconds to
 * reach full volume and to fall silent, while the others switch at once.
 */
using UnityEngine;
using Xunit;

// Sounds that play while something is inside.
public class SoundTests : Scene {

	static AudioSource Sound<T> (float x) where T : MonoBehaviour {
		// dynamic sets each script's Sound field without a shared type. The clip is named after
		// the script so the clip-name check can trace it back.
		dynamic script = Make<T> (typeof (T).Name, new Vector3 (x, 0, 0));
		script.Sound = new AudioClip (typeof (T).Name);
		Sphere (script, 1);
		return script.gameObject.AddComponent<AudioSource> ();
	}

	[Fact]
	public void SoundsFadeInWhileSomethingIsInsideAndFadeOutAfter () {
		AudioSource[] fading = { Sound<PlaySound> (0), Sound<IxreVio_Sound_FadeUp_During_Collision> (10) };
		AudioSource on = Sound<IxreVio_Sound_On_During_Collision> (20);
		AudioSource start = Sound<IxreVio_Sound_Start_On_Collision> (30);
		// The visitor starts 50 m up, clear of every sphere of radius 1.
		Transform visitor = Make<Transform> ("visitor", new Vector3 (0, 50, 0));
		Sphere (visitor, 0.5f);
		Host.Frame ();

		foreach (AudioSource sound in fading) {
			visitor.position = sound.transform.position;
			Host.Frames (50);
			Assert.True (sound.isPlaying);
			Assert.Equal (sound.GetComponent<MonoBehaviour> ().gameObject.name, sound.clip.name);
			Assert.InRange (sound.volume, 0.4f, 0.8f);
			Host.Frames (60);
			Assert.Equal (1, sound.volume);

			visitor.position = new Vector3 (0, 50, 0);
			Host.Frames (50);
			Assert.True (sound.isPlaying);
			Assert.InRange (sound.volume, 0.3f, 0.7f);
			Host.Frames (50);
			Assert.False (sound.isPlaying);
			Assert.Equal (0, sound.volume);
		}

		foreach (AudioSource sound in new[] { on, start }) {
			visitor.position = sound.transform.position;
			Host.Frame ();
			Assert.True (sound.isPlaying);
			Assert.Equal (1, sound.volume);
			visitor.position = new Vector3 (0, 50, 0);
			Host.Frame ();
		}
		// Leaving stops the on-during sound, but the start-on sound keeps playing.
		Assert.False (on.isPlaying);
		Assert.True (start.isPlaying);
	}
}
