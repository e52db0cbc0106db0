/*
 * Runs ride cars along a test path and checks speed and rotate triggers. Triggers and cars are
 * placed by meter on the same path, with spheres so they can touch. EditThenPlay runs one frame
 * with Application.isPlaying false so that triggers can place themselves as in the editor. Most
 * tests then send r and g before counting frames, and read the cars' speed, meter and arm angles.
 */
using UnityEngine;
using Xunit;

// Lead cars hand their speed to followers, and arms turn at rotate triggers.
public class LeadFollowerTests : Scene {

	// The editor places the triggers on the path before play starts.
	static void EditThenPlay () {
		// Application.isPlaying is a shared static, so it must be set back to true or later frames
		// and tests would keep running as if outside play.
		Application.isPlaying = false;
		Host.Frame ();
		Application.isPlaying = true;
	}

	static T Trigger<T> (IxreVio_RidePath path, float meter) where T : MonoBehaviour {
		// dynamic lets one helper set motionPath and nodePosition on each trigger type, since they
		// share these field names.
		dynamic t = Make<T> (typeof (T).Name);
		t.motionPath = path;
		t.nodePosition = meter;
		Sphere (t, 0.5f);
		return t;
	}

	static T Car<T> (IxreVio_RidePath path, float meter, float speed) where T : MonoBehaviour {
		// Each car gets its own start point, y 50 plus its meter; startAtMeter gives where on the
		// path it is to begin.
		dynamic car = Make<T> (typeof (T).Name, new Vector3 (0, 50 + meter, 0));
		car.motionPath = path;
		// upper is the transform whose world rotation is later read as the arm angle.
		car.vehicle = Make<Transform> ("vehicle");
		car.lower = Make<Transform> ("lower");
		car.upper = Make<Transform> ("upper");
		car.speed = speed;
		car.startAtMeter = meter;
		Sphere (car, 0.5f);
		return car;
	}

	[Fact]
	public void SpeedTriggersPauseTheLeadAndReachTheFollowerAndArmsTurnToTheirTarget () {
		var path = Path<IxreVio_RidePath> ();
		var slow = Trigger<IxreVio_RideSpeedTrigger> (path, 20);
		slow.newSpeed = 5;
		slow.newPauseTime = 0.2f;
		var turn = Trigger<IxreVio_RideRotateTrigger> (path, 30);
		turn.newRotateTarget = 90;
		turn.newFullSpins = 1;
		turn.newRotateSpeed = 360;
		var lead = Car<IxreVio_RideEngine> (path, 10, 10);
		var follower = Car<IxreVio_RideEngine_Follower> (path, 5, 10);
		follower.leadVehicle = lead;
		EditThenPlay ();

		Host.Frame ("r");
		Host.Frame ("g");
		Host.Frames (47);
		float paused = lead.currentMeter;
		// The lead started at meter 10 at speed 10 and is found paused between 19 and 20, with its
		// followerSpeed set to the trigger's newSpeed of 5.
		Assert.InRange (paused, 19, 20);
		Assert.Equal (5, lead.followerSpeed);
		// These six frames fall within the 0.2 s pause, so the lead's meter is unchanged, and the
		// follower has taken speed 5.
		Host.Frames (6);
		Assert.Equal (paused, lead.currentMeter);
		Assert.Equal (5, follower.speed);

		Host.Frames (300);
		Assert.Equal (90, lead.rotateCurrent);
		Assert.Equal (90, follower.rotateCurrent);
		// After passing the rotate trigger at 30, both cars hold rotateCurrent 90; the arm's world
		// yaw is allowed 89 to 98.
		Assert.InRange (lead.upper.rotation.eulerAngles.y, 89, 98);

		// A restart puts the arms back at the start angle rather than turning them by it.
		Host.Frame ("r");
		Assert.True (Vector3.Distance (Vector3.forward, lead.upper.forward) < 0.01f);
		Assert.True (Vector3.Distance (Vector3.forward, follower.upper.forward) < 0.01f);
	}

	[Fact]
	public void IgnoreFirstHitSkipsEveryOtherPass () {
		var path = Path<IxreVio_RidePath> ();
		var turn = Trigger<IxreVio_RideRotateTrigger> (path, 30);
		turn.ignoreFirstHit = true;
		turn.newRotateTarget = 90;
		turn.newRotateSpeed = 360;
		// At speed 31 the car passes the trigger at 30 within 90 frames but ignores that pass
		// (angle 0); the next 100 frames include a second pass, which sets 90.
		var lead = Car<IxreVio_RideEngine> (path, 10, 31);
		EditThenPlay ();
		Host.Frame ("r");
		Host.Frame ("g");
		Host.Frames (90);
		Assert.Equal (0, lead.rotateCurrent);
		Host.Frames (100);
		Assert.Equal (90, lead.rotateCurrent);
	}

	[Fact]
	public void TriggersPlaceThemselvesOnThePathAndTheSpeedTriggerOnlyOutsidePlay () {
		var path = Path<IxreVio_RidePath> ();
		// PointOnPath takes a fraction of pathInMeters, so meter 20 is 20 / length.
		float length = path.pathInMeters;
		var slow = Trigger<IxreVio_RideSpeedTrigger> (path, 20);
		var turn = Trigger<IxreVio_RideRotateTrigger> (path, 20);
		// The offset shifts the rotate trigger from meter 20 to 25.
		turn.nodeOffset = 5;
		EditThenPlay ();
		Assert.True (Vector3.Distance (path.PointOnPath (20 / length), slow.transform.position) < 0.01f);
		Assert.True (Vector3.Distance (path.PointOnPath (25 / length), turn.transform.position) < 0.01f);

		slow.nodePosition = turn.nodePosition = 40;
		// During play the speed trigger stays at meter 20, but the rotate trigger moves to 40 plus
		// its offset 5, that is 45.
		Host.Frame ();
		Assert.True (Vector3.Distance (path.PointOnPath (20 / length), slow.transform.position) < 0.01f);
		Assert.True (Vector3.Distance (path.PointOnPath (45 / length), turn.transform.position) < 0.01f);
	}

	[Fact]
	public void TheTeacupLeadRunsByItselfPassesItsSpeedOnAndAllTurnTheirArms () {
		var path = Path<IxreVio_RidePath> ();
		var slow = Trigger<QUAREREN_RideSpeedTrigger> (path, 20);
		slow.newSpeed = 4;
		var turn = Trigger<QUAREREN_RideRotateTrigger> (path, 24);
		turn.newRotateTarget = 180;
		turn.newRotateSpeed = 360;
		// The followers sit 3 meters apart behind the lead, all at speed 8; no keys are sent in
		// this test.
		var lead = Car<QUAREREN_RideEngine> (path, 12, 8);
		lead.vehicle2 = Car<QUAREREN_RideEngine_Follower> (path, 9, 8);
		lead.vehicle3 = Car<QUAREREN_RideEngine_Follower> (path, 6, 8);
		lead.vehicle4 = Car<QUAREREN_RideEngine_Follower> (path, 3, 8);
		EditThenPlay ();

		Host.Frames (60);
		Assert.Equal (4, lead.speed);
		// The lead has taken the trigger's speed 4 and each of its three followers has it too.
		foreach (var follower in new[] { lead.vehicle2, lead.vehicle3, lead.vehicle4 }) Assert.Equal (4, follower.speed);
		Host.Frames (300);
		foreach (var car in new dynamic[] { lead, lead.vehicle2, lead.vehicle3, lead.vehicle4 }) Assert.Equal (180, car.rotateCurrent);
	}
}
