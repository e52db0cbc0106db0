// Stand-in for the game engine, not the engine: the part that runs a scene. It sends the scripts'
// messages frame by frame, runs coroutines, finds trigger overlaps and loads scenes. A host (the
// example, a test) registers scene builders, presses keys and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {

	public static class Host {

		// Seconds of one frame before the time scale; every frame has this length.
		const float frameTime = 0.02f;
		// Titles of the windows shown this frame.
		public static readonly List<string> windows = new List<string> ();
		public static string loadedLevel;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> components = new List<Component> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static readonly Dictionary<int, float> streamProgress = new Dictionary<int, float> ();
		internal static string levelToLoad;
		internal static double clock;
		internal static bool clicked, constructing;
		internal static float clickX, clickY;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static double fixedClock;
		static int frameCount;

		// Clears the scene, the registered scenes and the engine's own state.
		public static void Reset () {
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear ();
			components.Clear ();
			doomed.Clear ();
			routines.Clear ();
			streamProgress.Clear ();
			scenes.Clear ();
			touching.Clear ();
			windows.Clear ();
			Input.axes.Clear ();
			levelToLoad = loadedLevel = null;
			clock = fixedClock = 0;
			clicked = false;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Application.isPlaying = true;
			Application.runInBackground = false;
			Cursor.visible = true;
			Random.source = new System.Random (0);
		}

		public static void Register (string level, Action build) { scenes [level] = build; }

		// An object kept out of the running scene, to be cloned: parent its children to it before
		// adding their components.
		public static GameObject Prefab (string name) {
			var go = new GameObject (name);
			go.prefab = true;
			return go;
		}

		public static void Load (string level) {
			Application.LoadLevel (level);
			LoadPending ();
		}

		public static void SetAxis (string axisName, float value) { Input.axes [axisName] = value; }

		public static void SetStreamProgress (int level, float progress) { streamProgress [level] = progress; }

		// A click at a screen point, taken by the next frame's buttons.
		public static void Click (float x, float y) {
			clicked = true;
			clickX = x;
			clickY = y;
		}

		public static void Frames (int count) {
			for (int i = 0; i < count; i++) Frame ();
		}

		// One frame with these keys pressed in it.
		public static void Frame (params string [] keys) {
			frameCount++;
			Input.down.Clear ();
			Input.down.AddRange (keys);
			windows.Clear ();
			float delta = frameTime * Time.timeScale;
			clock += delta;
			Time.deltaTime = delta;
			AwakePending ();
			foreach (MonoBehaviour b in Running ())
				if (!b.started) {
					b.started = true;
					Send (b, "Start", null);
				}
			if (Application.isPlaying) {
				for (fixedClock += delta; fixedClock >= Time.fixedDeltaTime - 1e-6; fixedClock -= Time.fixedDeltaTime) {
					Time.deltaTime = Time.fixedDeltaTime;
					SendAll ("FixedUpdate");
					Overlaps ();
				}
				Time.deltaTime = delta;
			}
			SendAll ("Update");
			if (Application.isPlaying) RunCoroutines ();
			SendAll ("LateUpdate");
			Event.current = new Event ();
			SendAll ("OnGUI");
			GUI.DrawWindows ();
			foreach (string key in keys) {
				Event.current = Event.KeyboardEvent (key);
				SendAll ("OnGUI");
				GUI.DrawWindows ();
			}
			clicked = false;
			foreach (Object o in doomed.ToArray ()) Remove (o);
			doomed.Clear ();
			LoadPending ();
		}

		static void LoadPending () {
			string level = levelToLoad;
			if (level == null) return;
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray ())
				if (go.inScene && go.transform.parent == null && !go.kept) Remove (go);
			loadedLevel = level;
			Action build;
			if (scenes.TryGetValue (level, out build)) build ();
			else Debug.Log ("Level '" + level + "' couldn't be loaded");
		}

		internal static void Remove (Object obj) {
			if (!(obj is GameObject go)) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.owner.components.Remove (c);
				components.Remove (c);
				return;
			}
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray ()) Remove (child.gameObject);
			go.transform.Attach (null);
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components) components.Remove (c);
		}

		// Outside play only [ExecuteInEditMode] scripts get messages; prefabs get none.
		static bool Live (MonoBehaviour b) {
			return !b.dead && b.owner.inScene && b.owner.activeInHierarchy
				&& (Application.isPlaying || b.GetType ().IsDefined (typeof (ExecuteInEditMode), true));
		}

		static List<MonoBehaviour> Running () {
			var list = new List<MonoBehaviour> ();
			foreach (Component c in components) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.enabled && Live (b)) list.Add (b);
			}
			return list;
		}

		internal static void Awake (MonoBehaviour b) {
			if (b.awoken || !Live (b)) return;
			b.awoken = true;
			Send (b, "Awake", null);
		}

		internal static void AwakePending () {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) Awake ((MonoBehaviour)c);
		}

		static void SendAll (string message) {
			foreach (MonoBehaviour b in Running ())
				if (Live (b) && b.enabled) Send (b, message, null);
		}

		static void SendTo (GameObject go, string message, Collider other) {
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour && Live ((MonoBehaviour)c)) Send ((MonoBehaviour)c, message, other);
		}

		// Finds the message by name whatever its access; one returning IEnumerator runs as a
		// coroutine. A script's exception is logged and the frame goes on, as in the engine.
		static void Send (MonoBehaviour b, string message, Collider other) {
			MethodInfo m = Method (b.GetType (), message);
			if (m == null) return;
			try {
				object result = m.Invoke (b, m.GetParameters ().Length == 1 ? new object [] { other } : null);
				if (result is IEnumerator) StartCoroutine (b, (IEnumerator)result, message);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		// Builds a component as the engine does: an exception in its constructor or field
		// initializers is logged, and the fields it did not reach keep their defaults.
		internal static Component Construct (Type type) {
			var c = (Component)RuntimeHelpers.GetUninitializedObject (type);
			constructing = true;
			try {
				type.GetConstructor (Type.EmptyTypes).Invoke (c, null);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
				// The engine's own part of the script is set up all the same.
				typeof (MonoBehaviour).GetConstructor (Type.EmptyTypes).Invoke (c, null);
			} finally {
				constructing = false;
			}
			return c;
		}

		internal static MethodInfo Method (Type type, string name) {
			MethodInfo found;
			if (methods.TryGetValue ((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= 1) found = m;
			methods [(type, name)] = found;
			return found;
		}

		// Only a routine started by name, or by a message, can be stopped by name.
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string method) {
			var c = new Coroutine ();
			c.owner = owner;
			c.routine = routine;
			c.method = method;
			routines.Add (c);
			Step (c);
			return c;
		}

		// Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled seconds.
		static void Step (Coroutine c) {
			if (!c.routine.MoveNext ()) {
				c.done = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : clock + wait.seconds;
			c.frame = frameCount;
		}

		static void RunCoroutines () {
			foreach (Coroutine c in routines.ToArray ()) {
				if (c.done) continue;
				if (c.owner.dead || !c.owner.owner.activeInHierarchy) c.done = true;
				else if (c.frame != frameCount && clock >= c.resumeAt - 1e-5) Step (c);
			}
			routines.RemoveAll (c => c.done);
		}

		// After each fixed step: trigger messages to both objects' scripts when two colliders
		// begin or stop overlapping.
		static void Overlaps () {
			var live = new List<Collider> ();
			foreach (Component c in components)
				if (c is Collider && !c.dead && c.owner.inScene && c.owner.activeInHierarchy) live.Add ((Collider)c);
			touching.RemoveWhere (p => !live.Contains (p.Item1) || !live.Contains (p.Item2));
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live [i], b = live [j];
					if (a.owner == b.owner) continue;
					bool now = Physics.Overlap (a, b.transform.position, Physics.Radius (b));
					if (now && touching.Add ((a, b))) {
						SendTo (a.owner, "OnTriggerEnter", b);
						SendTo (b.owner, "OnTriggerEnter", a);
					} else if (!now && touching.Remove ((a, b))) {
						SendTo (a.owner, "OnTriggerExit", b);
						SendTo (b.owner, "OnTriggerExit", a);
					}
				}
		}
	}
}
