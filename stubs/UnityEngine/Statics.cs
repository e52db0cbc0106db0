// Stand-in for the game engine, not the engine: its static services (time, input, application,
// screen, log, GUI and physics queries) as the scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time { get { return (float)Host.clock; } }
		// Inside FixedUpdate this is the fixed step.
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Input {

		internal static readonly List<string> down = new List<string> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (string name) { return down.Contains (name); }

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}
	}

	public static class Application {

		public static bool isPlaying = true;
		public static bool runInBackground;
		public static string dataPath = "Assets";

		// The scene changes at the end of the frame.
		public static void LoadLevel (string name) { Host.levelToLoad = name; }

		public static float GetStreamProgressForLevel (int levelIndex) {
			float progress;
			return Host.streamProgress.TryGetValue (levelIndex, out progress) ? progress : 1;
		}
	}

	// As in the engine, the screen can't be read while a component is being built.
	public static class Screen {
		public static int width { get { return Size (1024); } }
		public static int height { get { return Size (768); } }

		static int Size (int pixels) {
			if (Host.constructing) throw new InvalidOperationException ("Screen is not allowed in a constructor or field initializer; read it in Awake or Start");
			return pixels;
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	// Nothing is drawn.
	public static class Gizmos {
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public enum EventType { Repaint, KeyDown }

	public class Event {

		public static Event current;
		public EventType type;
		string key;

		public static Event KeyboardEvent (string key) {
			var e = new Event ();
			e.type = EventType.KeyDown;
			e.key = key;
			return e;
		}

		public override bool Equals (object obj) {
			Event other = obj as Event;
			return other != null && other.type == type && other.key == key;
		}

		public override int GetHashCode () { return type.GetHashCode (); }
	}

	public static class GUI {

		public delegate void WindowFunction (int id);

		static float offsetX, offsetY;
		static readonly Dictionary<int, (Rect, WindowFunction, string)> pending = new Dictionary<int, (Rect, WindowFunction, string)> ();

		// As in the engine, windows are drawn after the GUI pass, and a window with an id already
		// used in that pass replaces the earlier one.
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			pending [id] = (clientRect, func, text);
			return clientRect;
		}

		internal static void DrawWindows () {
			foreach (var window in pending) {
				(Rect rect, WindowFunction func, string text) = window.Value;
				if (!Host.windows.Contains (text)) Host.windows.Add (text);
				offsetX = rect.x;
				offsetY = rect.y;
				func (window.Key);
			}
			offsetX = offsetY = 0;
			pending.Clear ();
		}

		// True once for a click inside it, in the frame's plain GUI pass.
		public static bool Button (Rect position, string text) {
			if (!Host.clicked || Event.current.type != EventType.Repaint) return false;
			if (!position.Contains (Host.clickX - offsetX, Host.clickY - offsetY)) return false;
			Host.clicked = false;
			return true;
		}
	}

	public static class Physics {

		public static Collider [] OverlapSphere (Vector3 position, float radius) {
			var found = new List<Collider> ();
			foreach (Component c in Host.components)
				if (c is Collider && !c.dead && c.owner.inScene && c.owner.activeInHierarchy && Overlap ((Collider)c, position, radius))
					found.Add ((Collider)c);
			return found.ToArray ();
		}

		internal static float Radius (Collider c) {
			SphereCollider sphere = c as SphereCollider;
			return sphere == null ? 0 : sphere.radius;
		}

		internal static bool Overlap (Collider c, Vector3 position, float radius) {
			return Vector3.Distance (c.transform.position, position) < Radius (c) + radius;
		}
	}
}
