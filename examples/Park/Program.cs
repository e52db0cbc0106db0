// The engine's part for the park, on the engine stand-in: it builds each scene in code the way the
// engine loads it, starts the first and runs a frame for each line typed on standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene builders and Show share the static fields below. Each builder calls Begin first, then
/// refills them with the objects of the scene it makes, and Show reads them after every command.
/// </summary>
static class Program {

	// What the visitor can see of the running scene.
	static readonly List<GUITexture> overlays = new List<GUITexture> ();
	/// <summary>
	/// Audio sources of the current scene. Show prints the clip name of each one whose isPlaying is
	/// true, so every source added here must have a clip.
	/// </summary>
	static readonly List<AudioSource> music = new List<AudioSource> ();
	/// <summary>
	/// Set only by Ride, together with cameras. While it is not null, Show prints the camera line,
	/// which reads both.
	/// </summary>
	static RideEngine ride;
	static IxreVio_Camera_Manager cameras;
	/// <summary>
	/// Built once in Main and never removed by a scene load, since LoadPending removes only objects
	/// in the scene and a prefab is not. Outside hands it to each new bootstrap.
	/// </summary>
	static GameObject managerPrefab;

	static void Main () {
		// The scripts' log goes to a player log, as the engine's does.
		string log = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "park-player.log");
		// AutoFlush writes each line of standard error to the log file at once, so the log is
		// complete whenever the program ends.
		Console.SetError (new StreamWriter (log) { AutoFlush = true });
		Console.WriteLine ("log: " + log);
		managerPrefab = Host.Prefab ("LevelManager prefab");
		// The component is added after Prefab has marked the object, so Host.Awake finds it
		// outside the scene and sends it no Awake.
		managerPrefab.AddComponent<s_LevelManager> ();
		// Registration only maps a level name to its builder; the builder runs when that level is
		// loaded.
		Host.Register ("JII_S1_Outside", Outside);
		Host.Register ("JII_S2_Ride", Ride);
		Host.Register ("JII_S3_Theater", Theater);
		Host.Register ("JII_S4_Works", Works);
		// Load runs Outside straight away. The frame after it sends Start to the new scripts
		// before the first state is shown.
		Host.Load ("JII_S1_Outside");
		Host.Frame ();
		Show ("start");
		string line;
		// Commands are "walk name", "run count", "click x y" and "stream level progress". Any
		// other line is a set of keys, one per non-space character, all pressed in one frame; "a
		// b" presses a and b together. The loop ends when ReadLine gives null at the end of input.
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			// Kept so that a scene change caused by this command can be noticed after it.
			string level = Host.loadedLevel;
			if (line.StartsWith ("walk ")) Walk (line.Substring (5));
			else if (line.StartsWith ("run ")) Host.Frames (int.Parse (line.Substring (4)));
			else if (line.StartsWith ("click ")) {
				// For "click 120 45" the split gives x 120 and y 45. Host holds the click until
				// the next frame's buttons take it.
				string [] at = line.Split (' ');
				Host.Click (float.Parse (at [1]), float.Parse (at [2]));
				// a window closed by the click is no longer drawn in the frame after
				Host.Frames (2);
			} else if (line.StartsWith ("stream ")) {
				string [] at = line.Split (' ');
				// The first number is a level index and the second is its progress. Host stores
				// them, and the frame run just after reads them.
				Host.SetStreamProgress (int.Parse (at [1]), float.Parse (at [2]));
				Host.Frame ();
			}
			else Host.Frame (line.Where (c => c != ' ').Select (c => c.ToString ()).ToArray ());
			// a scene loaded at the end of the frame is seen once its first frame has run
			if (Host.loadedLevel != level) Host.Frame ();
			Show (line);
		}
	}

	// The engine's walking controller is not part of the scripts, so the visitor is moved.
	static void Walk (string name) {
		// Find returns only active objects of the running scene, so an inactive or removed target
		// counts as missing.
		GameObject visitor = GameObject.Find ("visitor"), target = GameObject.Find (name);
		if (visitor == null || target == null) Console.WriteLine ("  nothing called " + name + " to walk into");
		else visitor.transform.position = target.transform.position;
		// The frame runs even when nothing moved. Its fixed steps are where Host compares
		// colliders and sends trigger messages for any overlap the move began or ended.
		Host.Frame ();
	}

	static void Show (string line) {
		Console.WriteLine ("> " + line);
		Console.WriteLine ("  scene {0}, time scale {1}", Host.loadedLevel, Time.timeScale);
		Console.WriteLine ("  overlays: " + string.Join (", ", overlays.Where (o => o.enabled).Select (o => o.gameObject.name)));
		Console.WriteLine ("  windows: " + string.Join (", ", Host.windows));
		Console.WriteLine ("  music: " + string.Join (", ", music.Where (a => a.isPlaying).Select (a => a.clip.name)));
		// cameras is set in the same builder as ride, so checking ride alone is enough. The line
		// shows the camera at index currentCam and the car's distance along the path.
		if (ride != null)
			Console.WriteLine ("  camera: {0}, ride at {1:F1} m", cameras.cameras [cameras.currentCam].name, ride.currentMeter);
	}

	/// <summary>
	/// Clears what the previous scene left. The load removes that scene's objects, but these lists
	/// would otherwise still hold their components.
	/// </summary>
	static void Begin () {
		overlays.Clear ();
		music.Clear ();
		ride = null;
		cameras = null;
	}

	// A blank overlay stands in for its art.
	static GameObject Overlay (string name) {
		var go = new GameObject (name);
		overlays.Add (go.AddComponent<GUITexture> ());
		return go;
	}

	/// <summary>
	/// Every placed object stands at height 0, so x and z give its place on the ground.
	/// </summary>
	static GameObject Place (string name, float x, float z) {
		var go = new GameObject (name);
		go.transform.position = new Vector3 (x, 0, z);
		return go;
	}

	/// <summary>
	/// Named "visitor" so that Walk can find it. The sphere collider is what lets Host report its
	/// overlaps with triggers.
	/// </summary>
	static GameObject Visitor (float x, float z) {
		GameObject visitor = Place ("visitor", x, z);
		visitor.AddComponent<SphereCollider> ();
		visitor.AddComponent<MouseLook> ();
		return visitor;
	}

	/// <summary>
	/// The trigger script is filled through dynamic by field name, so each T used must have msg and
	/// myObject fields. myObject2 is set only where Type.GetField finds a public field of that
	/// name.
	/// </summary>
	static void Trigger<T> (string name, float x, float z) where T : MonoBehaviour {
		GameObject go = Place (name, x, z);
		go.AddComponent<SphereCollider> ().radius = 1;
		dynamic trigger = go.AddComponent<T> ();
		trigger.msg = new GameObject ("message").AddComponent<GUIText> ();
		trigger.myObject = Overlay ("loading " + name);
		if (typeof (T).GetField ("myObject2") != null) trigger.myObject2 = Overlay (name + " not ready");
	}

	static void Outside () {
		Begin ();
		new GameObject ("levelfinder").AddComponent<levelfinder> ();
		new GameObject ("bootstrap").AddComponent<s_bootstrap> ().prefabLM = managerPrefab;
		new GameObject ("stayalive").AddComponent<zzz_stayalive> ();
		// The music object stays inactive while the manager is added, so its Awake waits. The
		// clips are set first, and SetActive(true) then sends the Awake through AwakePending.
		var zones = new GameObject ("music");
		zones.SetActive (false);
		var manager = zones.AddComponent<MusicManager> ();
		manager.OutdoorBGM = new AudioClip ("outdoor");
		manager.LowerLobbyBGM = new AudioClip ("lower lobby");
		manager.UpperLobbyBGM = new AudioClip ("upper lobby");
		manager.TheaterLobbyBGM = new AudioClip ("theater lobby");
		zones.SetActive (true);
		// Read after activation, so it includes every AudioSource present on the object once the
		// manager has awoken.
		music.AddRange (zones.GetComponents<AudioSource> ());
		var starter = new GameObject ("starter").AddComponent<s_LevelStarter> ();
		starter.target = Visitor (0, 0);
		starter.Musicman = manager;
		// Each start position lies 5 units short of the trigger with the same x, from x 10 for the
		// ride to x 40 for works3.
		starter.startPosition = Place ("from ride", 10, 5).transform;
		starter.startPosition2 = Place ("from theater", 20, 5).transform;
		starter.startPosition3 = Place ("from theater lobby", 22, 5).transform;
		starter.startPosition4 = Place ("from works1", 30, 5).transform;
		starter.startPosition5 = Place ("from works2", 35, 5).transform;
		starter.startPosition6 = Place ("from works3", 40, 5).transform;
		Trigger<s_LoadLevel_1_2> ("ride", 10, 10);
		Trigger<s_LoadLevel_1_3> ("theater", 20, 10);
		Trigger<s_LoadLevel_1_4a> ("works1", 30, 10);
		Trigger<s_LoadLevel_1_4b> ("works2", 35, 10);
		Trigger<s_LoadLevel_1_4c> ("works3", 40, 10);
		var outside = new GameObject ("outside").AddComponent<s_LoadLevel_outside> ();
		outside.mapcard = Overlay ("map");
		outside.myObject = Overlay ("outside overlay");
		outside.myObject2 = Overlay ("outside overlay 2");
		outside.myFrame = Overlay ("frame");
	}

	static void Ride () {
		Begin ();
		GameObject walker = Visitor (0, -5);
		var walk = walker.AddComponent<s_LoadLevel_walker> ();
		GameObject rider = new GameObject ("rider");
		var riding = rider.AddComponent<s_LoadLevel_rider> ();
		// The rider is built inactive, so its script gets no Awake until something activates the
		// object.
		rider.SetActive (false);
		var soundtrack = new GameObject ("ride music").AddComponent<AudioSource> ();
		soundtrack.clip = new AudioClip ("ride");
		music.Add (soundtrack);
		// The chained assignments give the walker and rider scripts the same objects, so a change
		// one script makes to them is seen by the other.
		walk.walker = riding.walker = walker;
		walk.rider = riding.rider = rider;
		walk.music = riding.music = soundtrack.gameObject;
		walk.mapcard = riding.mapcard = Overlay ("map");
		walk.myFrame = riding.myFrame = Overlay ("frame");
		walk.myFrame2 = riding.myFrame2 = Overlay ("ride frame");
		// The flashlight starts off and is parented to the walker, so it follows the visitor.
		walk.flashlight = new GameObject ("flashlight");
		walk.flashlight.SetActive (false);
		walk.flashlight.transform.parent = walker.transform;

		// the ride: a car on a closed path through eight nodes, with a slow, a spin and a stop trigger
		var path = new GameObject ("ride path").AddComponent<RidePath> ();
		// Eight nodes sit 45 degrees apart on a circle of radius 15 about the origin. They are
		// made children in order, and the path runs through them in that order; node 2, for
		// example, sits at (0, 0, 15) up to rounding.
		for (int i = 0; i < 8; i++)
			Place ("node" + i, 15 * (float)Math.Cos (i * Math.PI / 4), 15 * (float)Math.Sin (i * Math.PI / 4)).transform.parent = path.transform;
		// The car starts at (0, 0, 50), off the path, and its vehicle, lower and upper parts are
		// placed at the same point.
		ride = Place ("car", 0, 50).AddComponent<RideEngine> ();
		ride.gameObject.AddComponent<SphereCollider> ();
		ride.motionPath = path;
		ride.speed = 3;
		ride.vehicle = Place ("vehicle", 0, 50).transform;
		ride.lower = Place ("lower", 0, 50).transform;
		ride.upper = Place ("upper", 0, 50).transform;
		// The parent setter keeps world position, so all three parts keep zero local offset from
		// the car and then move with it.
		ride.vehicle.parent = ride.lower.parent = ride.upper.parent = ride.transform;
		// The three triggers sit at 20, 40 and 60 meters along the path, all within one lap of
		// about 94 meters (2π × 15).
		RideTrigger slow = RideTrigger (path, "slow", 20), spin = RideTrigger (path, "spin", 40), stop = RideTrigger (path, "stop", 60);
		slow.newSpeed = 1;
		slow.newSpeedTime = 2;
		spin.newRotate = true;
		spin.newRotateDistance = 180;
		spin.newRotateSpeed = 90;
		stop.newPauseTime = 2;
		stop.newSpeed = 3;
		stop.newSpeedTime = 1;

		// The ride camera hangs on upper, so it is carried with the car's upper part.
		GameObject seat = Place ("ride camera", 0, 50);
		seat.transform.parent = ride.upper;
		riding.camera = seat;
		cameras = new GameObject ("camera manager").AddComponent<IxreVio_Camera_Manager> ();
		// The seat is listed first and the overview camera second, and currentCam indexes this
		// array.
		cameras.cameras = new[] { seat, Place ("overview camera", 0, -30) };
		new GameObject ("time").AddComponent<QUAREREN_Time_Transport> ().music = soundtrack.gameObject;
	}

	static RideTrigger RideTrigger (RidePath path, string name, float meter) {
		var trigger = new GameObject (name).AddComponent<RideTrigger> ();
		// Component.tag sets the tag on the trigger's GameObject.
		trigger.tag = "ridetrigger";
		trigger.gameObject.AddComponent<SphereCollider> ();
		trigger.motionPath = path;
		trigger.nodePosition = meter;
		return trigger;
	}

	static void Theater () {
		Begin ();
		Visitor (0, 0);
		new GameObject ("theater").AddComponent<s_LoadLevel_theater> ().myFrame = Overlay ("frame");
		Trigger<s_LoadLevel_3_1a> ("exit1", 0, 10);
		Trigger<s_LoadLevel_3_1b> ("exit2", 10, 10);
	}

	static void Works () {
		Begin ();
		var starter = new GameObject ("starter").AddComponent<s_LevelStarter4> ();
		starter.target = Visitor (0, 0);
		starter.startPosition = Place ("from works1", 0, 5).transform;
		starter.startPosition2 = Place ("from works2", 10, 5).transform;
		starter.startPosition3 = Place ("from works3", 20, 5).transform;
		var upstairs = new GameObject ("upstairs").AddComponent<s_LoadLevel_upstairs> ();
		upstairs.mapcard = Overlay ("map");
		upstairs.myObject = Overlay ("upstairs overlay");
		upstairs.myObject2 = Overlay ("upstairs overlay 2");
		upstairs.myFrame = Overlay ("frame");
		Trigger<s_LoadLevel_4_1a> ("exit1", 0, 10);
		Trigger<s_LoadLevel_4_1b> ("exit2", 10, 10);
		Trigger<s_LoadLevel_4_1c> ("exit3", 20, 10);
	}
}
