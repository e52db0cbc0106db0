/*
 * Wires a walker script and a rider script to the same objects. It presses their keys to switch
 * modes, toggle the flashlight and leave the scene.
 */
using UnityEngine;
using Xunit;

// Walking and riding in the ride scene.
public class WalkRideTests : Scene {

	[Fact]
	public void KeysSwitchBetweenWalkingAndRidingAndELeaves () {
		zzz_stayalive.ftoggle = false;
		var walk = Make<s_LoadLevel_walker> ("walker");
		var ride = Make<s_LoadLevel_rider> ("rider");
		// Both scripts hold the same references, so either one can switch to the other.
		ride.walker = walk.walker = walk.gameObject;
		ride.rider = walk.rider = ride.gameObject;
		ride.music = walk.music = Make<AudioSource> ("music").gameObject;
		ride.camera = Make<Transform> ("camera", new Vector3 (3, 1, 7)).gameObject;
		ride.camera.transform.parent = ride.transform;
		ride.mapcard = walk.mapcard = Make<GUITexture> ("map").gameObject;
		ride.myFrame = walk.myFrame = Make<GUITexture> ("frame").gameObject;
		ride.myFrame2 = walk.myFrame2 = Make<GUITexture> ("ride frame").gameObject;
		walk.flashlight = new GameObject ("flashlight");
		walk.flashlight.SetActive (false);
		// The rider starts inactive, so walking is the starting mode.
		ride.gameObject.SetActive (false);
		AudioSource music = ride.music.GetComponent<AudioSource> ();
		Host.Frame ();

		Host.Frame ("r");
		Assert.True (ride.gameObject.activeSelf);
		Assert.False (walk.gameObject.activeSelf);
		Assert.True (music.isPlaying);

		Host.Frame ("w");
		Assert.True (walk.gameObject.activeSelf);
		Assert.False (ride.gameObject.activeSelf);
		Assert.False (music.isPlaying);
		// Returning to walking puts the walker at the camera's world z of 7, which comes from the
		// camera's place under the rider.
		Assert.Equal (7, walk.transform.position.z);

		Host.Frame ("l");
		Assert.True (walk.flashlight.activeSelf);
		Host.Frame ("l");
		Assert.False (walk.flashlight.activeSelf);

		levelfinder.location_change = 0;
		Time.timeScale = 5;
		// e loads the outside scene, sets location_change to 11 and brings time back to 1 from 5.
		Host.Frame ("e");
		Assert.Equal ("JII_S1_Outside", Host.loadedLevel);
		Assert.Equal (11, levelfinder.location_change);
		Assert.Equal (1, Time.timeScale);
	}
}
