/*
 * Presses the time keys on two transport scripts and checks Time.timeScale and the mode flags. For
 * the ride version it also checks the music source's pitch and play state.
 */
using UnityEngine;
using Xunit;

// The time controls.
public class TimeTests : Scene {

	[Fact]
	public void EachModeSetsTheTimeScaleAndTurnsTheOthersOff () {
		var controls = Make<IxreVio_Time_Transport> ("time");
		// o gives 5, u gives 0.5, i gives 2 and p gives nearly 0, and each new mode clears the
		// previous flag.
		Host.Frame ("o");
		Assert.Equal (5, Time.timeScale);
		Host.Frame ("u");
		Assert.Equal (0.5f, Time.timeScale);
		Assert.False (controls.FastForwardOn);
		Host.Frame ("i");
		Assert.Equal (2, Time.timeScale);
		Assert.False (controls.HalfSpeedOn);
		Host.Frame ("p");
		Assert.True (Time.timeScale < 0.001f);
		Assert.False (controls.DoubleSpeedOn);
		// A second press of the same key returns the scale to 1.
		Host.Frame ("p");
		Assert.Equal (1, Time.timeScale);
		Host.Frame ("i");
		Host.Frame ("i");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheRideControlsAlsoSetTheMusicPitchAndPauseIt () {
		var controls = Make<QUAREREN_Time_Transport> ("time");
		controls.music = Make<AudioSource> ("music").gameObject;
		AudioSource music = controls.music.GetComponent<AudioSource> ();
		music.Play ();
		Host.Frame ("o");
		Assert.Equal (5, Time.timeScale);
		Assert.Equal (2, music.pitch);
		Host.Frame ("p");
		// While fast forward is on, p leaves the scale at 5, and while paused, o leaves it near 0.
		Assert.Equal (5, Time.timeScale);
		Host.Frame ("o");
		Assert.Equal (1, music.pitch);

		Host.Frame ("p");
		Assert.True (Time.timeScale < 0.001f);
		Assert.False (music.isPlaying);
		Host.Frame ("o");
		Assert.True (Time.timeScale < 0.001f);
		Host.Frame ("p");
		Assert.Equal (1, Time.timeScale);
		Assert.True (music.isPlaying);
	}
}
