/*
 * Drives the light, spinner, mouse-look and start-up scripts through simulated frames and checks
 * what they leave on transforms, lights and application settings. Fifty host frames make one
 * second of motion.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Lights, motion effects, the visitor's view and settings.
public class MotionTests : Scene {

	[Fact]
	public void LightsFlickerBetweenTheirLimitsAndLightningSwitchesAtRandom () {
		var flicker = Make<SoftFlicker> ("flicker");
		var lightning = Make<Lightning> ("lightning");
		lightning.gameObject.AddComponent<Light> ();
		Light soft = flicker.GetComponent<Light> (), storm = lightning.GetComponent<Light> ();
		float lowest = 1, highest = 0;
		int on = 0;
		for (int i = 0; i < 500; i++) {
			Host.Frame ();
			// Clamping with lowest as the upper bound keeps a running minimum of the intensity,
			// and the next line keeps a running maximum capped at 1.
			lowest = Mathf.Clamp (soft.intensity, 0, lowest);
			highest = Mathf.Clamp (highest, soft.intensity, 1);
			if (storm.enabled) on++;
		}
		Assert.InRange (lowest, 0.25f, 0.4f);
		Assert.InRange (highest, 0.35f, 0.5f);
		Assert.True (lowest < highest);
		// Lightning must be on for 100 to 400 of the 500 frames, so it has to switch rather than
		// stay on or off.
		Assert.InRange (on, 100, 400);
	}

	[Fact]
	public void TheSpinnerTurnsEachAxisAndFixRotationHoldsItsWorldRotation () {
		var spinner = Make<IxreVio_Spinner> ("spinner");
		spinner.YClockwise = true;
		spinner.YDegreesPerSecond = 90;
		var roller = Make<IxreVio_Spinner> ("roller");
		roller.ZDegreesPerSecond = 45;
		var held = Make<IxreVio_Spinner> ("held");
		held.YDegreesPerSecond = 90;
		held.transform.parent = spinner.transform;
		held.gameObject.AddComponent<FixRotation> ();
		Host.Frames (50);
		// After one second, the Y spin marked clockwise reads +90. The unmarked Z spin of 45
		// degrees per second has turned the other way: -45 reads as 315.
		Assert.Equal (90, spinner.transform.rotation.eulerAngles.y, 1);
		Assert.Equal (315, roller.transform.rotation.eulerAngles.z, 1);
		// held spins at 90 degrees per second under a parent that also spins, yet FixRotation
		// keeps its world yaw at 0.
		Assert.Equal (0, Quaternion.Inverse (held.transform.rotation).eulerAngles.y, 1);
	}

	[Fact]
	public void TheMouseTurnsTheViewWithThePitchClamped () {
		var look = Make<MouseLook> ("view");
		Host.SetAxis ("Mouse X", 2);
		Host.SetAxis ("Mouse Y", 3);
		Host.Frame ();
		// Each mouse unit turns 15 degrees: Mouse X 2 gives yaw 30, and Mouse Y 3 gives pitch -45,
		// which reads as 315.
		Assert.Equal (30, look.transform.localEulerAngles.y, 1);
		Assert.Equal (315, look.transform.localEulerAngles.x, 1);
		Host.Frame ();
		Assert.Equal (60, look.transform.localEulerAngles.y, 1);
		// The second frame would take the pitch to -90, but it stops at -60 (300), while the yaw
		// keeps adding up to 60.
		Assert.Equal (300, look.transform.localEulerAngles.x, 1);
	}

	[Fact]
	public void SettingsApplyAtStartAndOnlyOneKeptObjectSurvivesSceneChanges () {
		// The static flag lasts between tests, so it is cleared first; otherwise this test's first
		// kept object would count as a repeat.
		typeof (IxreVio_Keep_On_Scene_Change).GetField ("spawned", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		GameObject copy = null;
		Host.Register ("scene", () => {
			Make<IxreVio_Run_In_Background> ("settings");
			copy = Make<IxreVio_Keep_On_Scene_Change> ("kept").gameObject;
		});
		Host.Load ("scene");
		Host.Frame ();
		Assert.True (Application.runInBackground);
		Assert.False (Cursor.visible);
		GameObject kept = GameObject.Find ("kept");
		Host.Load ("scene");
		Host.Frame ();
		Assert.Same (kept, GameObject.Find ("kept"));
		// The copy made by the second load has been destroyed, so it compares equal to null, and
		// the first kept object is the one found.
		Assert.True (copy == null);
	}
}
