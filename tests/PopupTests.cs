/*
 * Checks the key toggles for the map card and the frame overlay shared by three level scripts. It
 * also checks the windows the kept object opens as each streamed level finishes. StayAlive clears
 * a static flag by reflection so that its copy counts as the first. The copy made by a later scene
 * load is dropped, as the Assert.Same check shows.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The map card, the frame and the "ready" windows.
public class PopupTests : Scene {

	static GUITexture Overlay (string name) {
		return Make<GUITexture> (name);
	}

	// The first copy since the program started is the one kept.
	static zzz_stayalive StayAlive () {
		typeof (zzz_stayalive).GetField ("spawned", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		return Make<zzz_stayalive> ("stayalive");
	}

	[Fact]
	public void MTogglesTheMapAndHTogglesTheFrameInEveryScene () {
		zzz_stayalive.ftoggle = true;
		StayAlive ();
		var outside = Make<s_LoadLevel_outside> ("outside");
		var upstairs = Make<s_LoadLevel_upstairs> ("upstairs");
		var theater = Make<s_LoadLevel_theater> ("theater");
		// dynamic lets one loop set the same overlay fields on two different script types. The
		// theater script gets only the frame.
		foreach (dynamic scene in new object[] { outside, upstairs }) {
			scene.mapcard = Overlay ("map").gameObject;
			scene.myObject = Overlay ("loading").gameObject;
			scene.myObject2 = Overlay ("not ready").gameObject;
		}
		outside.myFrame = upstairs.myFrame = theater.myFrame = Overlay ("frame").gameObject;
		GUITexture map = outside.mapcard.GetComponent<GUITexture> (), frame = outside.myFrame.GetComponent<GUITexture> ();
		Host.Frame ();
		Assert.False (map.enabled);
		Assert.True (frame.enabled);

		// One m press shows the map on both the outside script and the upstairs script.
		Host.Frame ("m");
		Assert.True (map.enabled);
		Assert.True (upstairs.mapcard.GetComponent<GUITexture> ().enabled);
		Host.Frame ("m");
		Assert.False (map.enabled);

		// h clears the static ftoggle flag and hides the shared frame, and a second h shows it
		// again.
		Host.Frame ("h");
		Assert.False (zzz_stayalive.ftoggle);
		Assert.False (frame.enabled);
		Host.Frame ("h");
		Assert.True (frame.enabled);
	}

	[Fact]
	public void EachReadyWindowShowsOnceItsLevelHasStreamedAndOkClosesItForGood () {
		zzz_stayalive kept = StayAlive ();
		Host.Register ("scene", () => Make<zzz_stayalive> ("stayalive"));
		// Every level starts half streamed, so no window opens on load.
		for (int level = 1; level <= 3; level++) Host.SetStreamProgress (level, 0.5f);
		Host.Load ("scene");
		Host.Frame ();
		Assert.Empty (Host.windows);

		Host.SetStreamProgress (2, 1);
		Host.Frame ();
		Assert.Equal (new[] { "Captain EO is ready now!" }, Host.windows);

		// OK sits at (5, 20) inside the centred window at (412, 234)
		Host.Click (420, 260);
		// The click at (420, 260) lies 3 and 6 pixels past the OK corner at (417, 254). After this
		// frame the dismissed window stays closed, even across a scene reload.
		Host.Frame ();
		Host.Load ("scene");
		Host.Frame ();
		Assert.Empty (Host.windows);
		Assert.Same (kept, GameObject.Find ("stayalive").GetComponent<zzz_stayalive> ());

		Host.SetStreamProgress (1, 1);
		Host.Frame ();
		// Each later level adds its own window, listed in the order the windows opened.
		Assert.Equal (new[] { "The ride is ready now!" }, Host.windows);
		Host.SetStreamProgress (3, 1);
		Host.Frame ();
		Assert.Equal (new[] { "The ride is ready now!", "The Image Works is ready now!" }, Host.windows);
	}
}
