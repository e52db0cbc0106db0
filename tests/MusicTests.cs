/*
 * Builds a MusicManager with four zone clips and sets its zone number and change flag. It then
 * checks how each AudioSource fades and plays. Zones 1 to 3 play through sources 0 to 2.
 */
using UnityEngine;
using Xunit;

// Zone music.
public class MusicTests : Scene {

	// Built inactive and woken once its clips are set, as a scene loads it.
	public static MusicManager Music () {
		var go = new GameObject ("music");
		go.SetActive (false);
		var music = go.AddComponent<MusicManager> ();
		music.OutdoorBGM = new AudioClip ("outdoor");
		music.LowerLobbyBGM = new AudioClip ("lower lobby");
		music.UpperLobbyBGM = new AudioClip ("upper lobby");
		music.TheaterLobbyBGM = new AudioClip ("theater lobby");
		go.SetActive (true);
		return music;
	}

	[Fact]
	public void AZoneFadesItsTrackInAndTheOthersOut () {
		MusicManager music = Music ();
		AudioSource[] zones = music.gameObject.GetComponents<AudioSource> ();
		Assert.Equal ("lower lobby", zones[1].clip.name);
		music.MusicZone = 2;
		music.MusicChange = true;
		// Twenty-five frames is half a second: the zone 2 track is playing but is not yet at full
		// volume. By 1.5 seconds it reaches 1.
		Host.Frames (25);
		Assert.True (zones[1].isPlaying);
		Assert.InRange (zones[1].volume, 0.2f, 0.9f);
		Host.Frames (50);
		Assert.Equal (1, zones[1].volume);

		music.MusicZone = 1;
		music.MusicChange = true;
		// Switching to zone 1 brings source 0 to full volume within 1.2 seconds. It also stops
		// source 1 at volume 0.
		Host.Frames (60);
		Assert.True (zones[0].isPlaying);
		Assert.Equal (1, zones[0].volume);
		Assert.False (zones[1].isPlaying);
		Assert.Equal (0, zones[1].volume);
		Assert.False (zones[2].isPlaying);

		// Back within a second: the new fades stop the earlier ones.
		foreach (int zone in new[] { 2, 1 }) {
			music.MusicZone = zone;
			music.MusicChange = true;
			Host.Frames (10);
		}
		// Zone 2 and then zone 1, 0.2 seconds apart, leave only zone 1 playing after another
		// second.
		Host.Frames (50);
		Assert.True (zones[0].isPlaying);
		Assert.False (zones[1].isPlaying);
	}

	[Fact]
	public void TheSameZoneAgainChangesNothing () {
		MusicManager music = Music ();
		AudioSource[] zones = music.gameObject.GetComponents<AudioSource> ();
		music.MusicZone = 3;
		music.MusicChange = true;
		Host.Frames (60);
		music.MusicChange = true;
		Host.Frames (2);
		// Asking again for the zone already playing only clears the change flag. Zone 3's source
		// keeps playing at full volume.
		Assert.False (music.MusicChange);
		Assert.Equal (1, zones[2].volume);
		Assert.True (zones[2].isPlaying);
	}
}
