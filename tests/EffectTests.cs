/*
 * Tests the ride effect triggers and the bumper cars. A car with QUAREREN_RideEngine and a small
 * sphere is moved onto each trigger and then back to the origin, and each step reads whether that
 * trigger's FxObject is active. The bell's effect holds an AudioSource whose playing state is
 * checked. Bumpers show through their Renderer's material colour whether another bumper is near.
 */
using UnityEngine;
using Xunit;

// Ride effects and bumpers.
public class EffectTests : Scene {

	[Fact]
	public void EffectsSwitchAsACarEntersAndLeaves () {
		var path = Path<IxreVio_RidePath> ();
		var smoke = Make<IxreVio_RideFXTrigger> ("smoke", new Vector3 (100, 0, 0));
		var bell = Make<QUAREREN_RideFXTrigger> ("bell", new Vector3 (200, 0, 0));
		var lights = Make<QUAREREN_RideFXTrigger2> ("lights", new Vector3 (300, 0, 0));
		smoke.motionPath = bell.motionPath = lights.motionPath = path;
		smoke.turnOn = smoke.turnOff = bell.turnOn = bell.turnOff = lights.turnOn = lights.turnOff = true;
		smoke.FxObject = new GameObject ("smoke effect");
		bell.FxObject = Make<AudioSource> ("bell sound").gameObject;
		lights.FxObject = new GameObject ("lights effect");
		var fog = Make<IxreVio_FX_Activator> ("fog", new Vector3 (400, 0, 0));
		fog.FxObject = new GameObject ("fog effect");
		// Each trigger gets a sphere of radius 1 and starts with its effect off; dynamic reaches
		// FxObject on these four otherwise unrelated types.
		foreach (Component c in new Component[] { smoke, bell, lights, fog }) {
			Sphere (c, 1);
			((dynamic)c).FxObject.SetActive (false);
		}
		// The bell's effect starts on, so the test can see it turned off once the car leaves.
		bell.FxObject.SetActive (true);
		var car = Make<QUAREREN_RideEngine> ("car");
		Sphere (car, 0.5f);
		Host.Frame ();

		// Each step moves the car for one whole frame: onto the trigger turns the effect on, and
		// back to the origin turns it off.
		foreach (dynamic effect in new Component[] { smoke, lights, fog }) {
			car.transform.position = effect.transform.position;
			Host.Frame ();
			Assert.True (effect.FxObject.activeSelf);
			car.transform.position = Vector3.zero;
			Host.Frame ();
			Assert.False (effect.FxObject.activeSelf);
		}
		// With ignoreFirstHit the first pass is skipped whole and the second switches the effect.
		smoke.ignoreFirstHit = true;
		foreach (bool on in new[] { false, true }) {
			car.transform.position = smoke.transform.position;
			Host.Frame ();
			Assert.Equal (on, smoke.FxObject.activeSelf);
			car.transform.position = Vector3.zero;
			Host.Frame ();
			Assert.False (smoke.FxObject.activeSelf);
		}
		car.transform.position = bell.transform.position;
		Host.Frame ();
		// Entering plays the bell's AudioSource; leaving deactivates the whole bell object, not
		// just the sound.
		Assert.True (bell.FxObject.GetComponent<AudioSource> ().isPlaying);
		car.transform.position = Vector3.zero;
		Host.Frame ();
		Assert.False (bell.FxObject.activeSelf);
	}

	[Fact]
	public void OnlyARideEngineSwitchesTheTeacupEffects () {
		var path = Path<IxreVio_RidePath> ();
		var lights = Make<QUAREREN_RideFXTrigger2> ("lights", new Vector3 (300, 0, 0));
		lights.motionPath = path;
		lights.turnOn = true;
		lights.FxObject = new GameObject ("lights effect");
		lights.FxObject.SetActive (false);
		Sphere (lights, 1);
		// The visitor has a sphere at the trigger but no ride engine, and after two frames the
		// lights are still off.
		Sphere (Make<Transform> ("visitor", new Vector3 (300, 0, 0)), 1);
		Host.Frames (2);
		Assert.False (lights.FxObject.activeSelf);
	}

	/// <summary>
	/// A bumper is a Renderer on an object tagged "bumper" with a radius-1 sphere, plus the
	/// component under test on the same object.
	/// </summary>
	static T Bumper<T> (string name, Vector3 position) where T : Component {
		var car = Make<Renderer> (name, position);
		car.tag = "bumper";
		Sphere (car, 1);
		return car.gameObject.AddComponent<T> ();
	}

	[Fact]
	public void BumpersWarnWhileAnotherIsNear () {
		Color cyan = new Color (0, 1, 1, 1), red = new Color (1, 0, 0, 1), black = new Color (0, 0, 0, 1);
		var bumper = Bumper<RideBumpers> ("bumper", Vector3.zero);
		var near = Bumper<IxreVio_RideBumpers> ("near", new Vector3 (100, 0, 0));
		var other = Bumper<IxreVio_RideBumpers> ("other", new Vector3 (108, 0, 0));
		// Apart from the others, RideBumpers shows cyan while IxreVio_RideBumpers shows black, so
		// the two types differ in idle colour.
		Host.Frame ();
		Assert.Equal (cyan, bumper.GetComponent<Renderer> ().material.color);
		Assert.Equal (black, near.GetComponent<Renderer> ().material.color);

		other.transform.position = new Vector3 (1, 0, 0);
		Host.Frame ();
		Assert.Equal (red, bumper.GetComponent<Renderer> ().material.color);
		// At x 104 other is 4 from near, more than the 2 that two radius-1 spheres need to touch,
		// yet both turn red. At 108 near is black again, so the warning reach lies between 4 and
		// 8.
		other.transform.position = new Vector3 (104, 0, 0);
		Host.Frame ();
		Assert.Equal (cyan, bumper.GetComponent<Renderer> ().material.color);
		Assert.Equal (red, near.GetComponent<Renderer> ().material.color);
		Assert.Equal (red, other.GetComponent<Renderer> ().material.color);

		other.transform.position = new Vector3 (108, 0, 0);
		Host.Frame ();
		Assert.Equal (black, near.GetComponent<Renderer> ().material.color);
	}
}
