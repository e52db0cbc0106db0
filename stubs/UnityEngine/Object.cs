// Stand-in for the game engine, not the engine: the base of what the engine owns, with its rules
// for null, cloning and destroying.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name { get; set; }
		internal bool destroyed;

		internal virtual bool dead { get { return destroyed; } }

		// Destroyed or missing objects test false and equal null, as in the engine.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.dead; }

		public static bool operator == (Object a, Object b) {
			if (ReferenceEquals (b, null)) return !a;
			if (ReferenceEquals (a, null)) return !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return ReferenceEquals (this, other); }

		public override int GetHashCode () { return base.GetHashCode (); }

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Clone (original, null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Clone (original, t => { t.position = position; t.rotation = rotation; });
		}

		// Removed at the end of the frame.
		public static void Destroy (Object obj) { Host.doomed.Add (obj); }

		public static void DestroyImmediate (Object obj) { Host.Remove (obj); }

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.root.kept = true;
		}

		// Copies the object and its children with their components; references inside the copy
		// point into the copy. Awake runs once the whole copy is wired.
		static Object Clone (Object original, Action<Transform> place) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			if (place != null) place (copy.transform);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields (pair.Key, pair.Value, map);
			foreach (Object o in map.Values)
				if (o is MonoBehaviour) Host.Awake ((MonoBehaviour)o);
			return map [original];
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject (source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			go.transform.Attach (parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			map [source] = go;
			map [source.transform] = go.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map [c] = go.Attach (Host.Construct (c.GetType ()));
			foreach (Transform child in source.transform.children.ToArray ())
				Copy (child.gameObject, go.transform, map);
			return go;
		}

		// Public and [SerializeField] fields are what the engine keeps in a scene, so only those
		// are copied.
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType (); t != typeof (Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined (typeof (NonSerializedAttribute), false) || f.IsInitOnly || !(f.IsPublic || f.IsDefined (typeof (SerializeField), false))) continue;
					f.SetValue (to, Remap (f.GetValue (from), map));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if (o != null) return map.ContainsKey (o) ? map [o] : o;
			Array array = value as Array;
			if (array == null || !typeof (Object).IsAssignableFrom (array.GetType ().GetElementType ())) return value;
			Array copy = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
			for (int i = 0; i < array.Length; i++) copy.SetValue (Remap (array.GetValue (i), map), i);
			return copy;
		}
	}
}
