using UnityEngine;
using Xunit;

// Cars on a path, driven by keys or starting by themselves, changed by ride triggers.
public class RideEngineTests : Scene {

	static RideTrigger Trigger (RidePath path, float meter) {
		RideTrigger t = Make<RideTrigger> ("trigger");
		t.tag = "ridetrigger";
		t.motionPath = path;
		t.nodePosition = meter;
		Sphere (t, 0.5f);
		return t;
	}

	static RideEngine Car (RidePath path) {
		RideEngine car = Make<RideEngine> ("car", new Vector3 (0, 50, 0));
		car.motionPath = path;
		car.vehicle = Make<Transform> ("vehicle");
		car.lower = Make<Transform> ("lower");
		car.upper = Make<Transform> ("upper");
		car.vehicle.parent = car.lower.parent = car.upper.parent = car.transform;
		car.speed = 5;
		car.startAtMeter = 10;
		Sphere (car, 0.5f);
		return car;
	}

	static void Near (Vector3 expected, Vector3 actual, float within = 0.01f) {
		Assert.True (Vector3.Distance (expected, actual) < within, expected + " != " + actual);
	}

	[Fact]
	public void KeysRunTheCarAndTriggersChangeItsSpeedAndTurn () {
		RidePath path = Path<RidePath> ();
		path.transform.GetChild (0).position = new Vector3 (30, 0, 0); // nodes unevenly spaced
		float length = path.pathInMeters;
		RideTrigger slow = Trigger (path, 20);
		slow.newSpeed = 1;
		slow.newSpeedTime = 1;
		RideTrigger turn = Trigger (path, 24);
		turn.newRotate = true;
		turn.newRotateDistance = 90;
		turn.newRotateSpeed = 90;
		RideEngine car = Car (path);

		// the car starts, and the trigger sits, where the car's meter runs
		Host.Frame ("r");
		Near (path.PointOnNormalizedPath (10 / length), car.transform.position);
		Near (path.PointOnNormalizedPath (20 / length), slow.transform.position);
		Host.Frame ("g");
		Host.Frames (50);
		Assert.Equal (15, car.currentMeter, 2);
		Near (path.NormalOnNormalizedPath (15 / length), car.lower.forward);
		Assert.Equal (5, car.speed);

		// passing the slow trigger at 20 m ramps down to 1 m/s over a second
		Host.Frames (60);
		Assert.InRange (car.speed, 1.01f, 4.99f);
		Host.Frames (50);
		Assert.Equal (1, car.speed);

		// the turn trigger at 24 m turns the upper part 90 degrees in a second
		Host.Frames (150);
		Assert.InRange (car.upper.rotation.eulerAngles.y, 89, 92);

		Host.Frame ("h");
		float stopped = car.currentMeter;
		Host.Frames (20);
		Assert.Equal (stopped, car.currentMeter);
	}

	[Fact]
	public void SelfStartingRidesRunFromStartAtMeterObeyTriggersAndWrapAround () {
		RidePath path = Path<RidePath> ();
		float length = path.pathInMeters;
		RideTrigger stop = Trigger (path, 20);
		stop.newPauseTime = 1;
		stop.newSpeed = 20;
		var car = Make<QUARERENRideEngine> ("car", new Vector3 (0, 50, 0));
		car.motionPath = path;
		car.vehicle = car.lower = car.upper = Make<Transform> ("vehicle");
		car.speed = 20;
		car.startAtMeter = 10;
		Sphere (car, 0.5f);
		var lobby = Make<QUARERENLobbyRideEngine> ("lobby");
		lobby.motionPath = path;
		lobby.speed = 20;
		lobby.startAtMeter = 30;

		Host.Frame ();
		Assert.Equal (10.4f, car.currentMeter, 2);
		Assert.Equal (30.4f, lobby.currentMeter, 2);
		Near (path.PointOnNormalizedPath (30.4f / length), lobby.transform.position);

		// the car stops a second at the trigger by 20 m
		Host.Frames (30);
		float stopped = car.currentMeter;
		Assert.InRange (stopped, 19, 20);
		Host.Frames (40);
		Assert.Equal (stopped, car.currentMeter);

		Host.Frames (130);
		Assert.InRange (car.currentMeter, 0, 10);
		Assert.Equal ((30 + 201 * 0.4f) % length, lobby.currentMeter, 1);
	}
}
