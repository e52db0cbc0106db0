/*
 * Tests the spawners and the removers. dispatch and IxreVio_Ride_Dispatcher clone prefabs on a
 * timer, and each clone logs its name through Sent when it wakes. destroy_ball, IxreVio_Destroyer
 * and adultSwim act on colliders moved into their spheres. Sent.names is static, so each test that
 * counts clones clears it first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Dispatchers send clones out; destroyers and the pool return take them in.
public class DispatchTests : Scene {

	// Records each clone as it wakes.
	class Sent : MonoBehaviour {
		public static readonly List<string> names = new List<string> ();
		void Awake () { names.Add (gameObject.name); }
	}

	/// <summary>
	/// Object.Clone copies every component and runs Awake on each MonoBehaviour in the copy, so
	/// every clone of this prefab adds its name to Sent.names.
	/// </summary>
	static GameObject Prefab (string name) {
		GameObject prefab = Host.Prefab (name);
		prefab.AddComponent<Sent> ();
		return prefab;
	}

	[Fact]
	public void DispatchSendsAllSixPathsThenTheFirstEveryDispatchTime () {
		Sent.names.Clear ();
		var d = Make<dispatch> ("dispatch");
		d.RidePath1 = Prefab ("1").transform;
		d.RidePath3 = Prefab ("3").transform;
		d.RidePath5 = Prefab ("5").transform;
		d.RidePath7 = Prefab ("7").transform;
		d.RidePath9 = Prefab ("9").transform;
		d.RidePath11 = Prefab ("11").transform;
		d.dispatch_time = 1;
		// Object.Clone appends "(Clone)" to the copied name, which is why the expected names carry
		// that suffix.
		Host.Frame ();
		Assert.Equal (new[] { "1(Clone)", "3(Clone)", "5(Clone)", "7(Clone)", "9(Clone)", "11(Clone)" }, Sent.names);
		// After 120 more frames the count is 8, and the last clone is path 1 again.
		Host.Frames (120);
		Assert.Equal (8, Sent.names.Count);
		Assert.Equal ("1(Clone)", Sent.names[7]);
	}

	static IxreVio_Ride_Dispatcher Dispatcher () {
		Sent.names.Clear ();
		var d = Make<IxreVio_Ride_Dispatcher> ("dispatcher");
		d.PlatoonGroupA = new[] { Prefab ("A") };
		d.PlatoonGroupB = new[] { Prefab ("B") };
		d.PlatoonGroupC = new[] { Prefab ("C") };
		// Group D holds two prefabs, so its turn yields two clones and the expected sequence has
		// six entries.
		d.PlatoonGroupD = new[] { Prefab ("D"), Prefab ("D") };
		d.DispatchTime = 1;
		return d;
	}

	[Fact]
	public void TheDispatcherSendsGroupsAToDInTurn () {
		Dispatcher ();
		Host.Frames (251);
		// Only the first letter of each name is compared, since every clone of one group shares
		// it.
		Assert.Equal ("A B C D D A".Split (' '), Sent.names.ConvertAll (n => n.Substring (0, 1)));
	}

	[Fact]
	public void ALimitedDispatcherStopsAfterNumOfDispatches () {
		var d = Dispatcher ();
		d.LimitedDispatches = true;
		d.NumOfDispatches = 3;
		// With the limit at 3, even 400 frames yield only groups A, B and C.
		Host.Frames (400);
		Assert.Equal ("A B C".Split (' '), Sent.names.ConvertAll (n => n.Substring (0, 1)));
	}

	[Fact]
	public void DestroyersRemoveTheEnteringObjectsParentAndThePoolPutsItBack () {
		// Every collider starts at x 50, away from each trigger, so the first frame touches
		// nothing and each is moved in afterwards.
		var ball = Make<SphereCollider> ("ball", new Vector3 (50, 0, 0));
		var box = Make<Transform> ("box");
		ball.transform.parent = box;
		Sphere (Make<destroy_ball> ("drain"), 1);
		var car = Make<SphereCollider> ("car", new Vector3 (50, 0, 0));
		var train = Make<Transform> ("train");
		car.transform.parent = train;
		Sphere (Make<IxreVio_Destroyer> ("end"), 1).transform.position = new Vector3 (0, 0, 10);
		var swimmer = Make<SphereCollider> ("swimmer", new Vector3 (50, 0, 0));
		var pool = Make<adultSwim> ("pool", new Vector3 (0, 0, 20));
		pool.startPosition = Make<Transform> ("start", new Vector3 (7, 0, 7));
		Sphere (pool, 1);
		var loose = Make<SphereCollider> ("loose", new Vector3 (50, 0, 0));
		var stray = Make<SphereCollider> ("stray", new Vector3 (50, 0, 0));
		Host.Frame ();

		// ball enters drain, car enters end at z 10, and swimmer enters pool at z 20.
		ball.transform.position = Vector3.zero;
		car.transform.position = new Vector3 (0, 0, 10);
		swimmer.transform.position = new Vector3 (0, 0, 20);
		Host.Frame ();
		// The parents are removed, and Object's == operator makes a destroyed object equal null.
		Assert.True (box == null);
		Assert.True (train == null);

		// Something with no parent is removed itself.
		loose.transform.position = Vector3.zero;
		stray.transform.position = new Vector3 (0, 0, 10);
		Host.Frame ();
		Assert.True (loose == null);
		Assert.True (stray == null);
		// The pool moves swimmer to its startPosition, at x 7.
		Assert.Equal (7, swimmer.transform.position.x);
	}
}
