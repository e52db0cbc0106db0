// Stand-in for the game engine, not the engine: objects of a scene and their components.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		internal bool prefab; // kept out of the running scene
		internal bool kept; // survives scene loads
		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			Host.objects.Add (this);
			transform = (Transform)Attach (new Transform ());
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject root {
			get { return transform.parent == null ? this : transform.parent.gameObject.root; }
		}

		internal bool inScene { get { return !destroyed && !root.prefab; } }

		/// <summary>
		/// Only Awake is sent to scripts that become live here. Unlike Unity, no OnEnable or
		/// OnDisable is ever sent.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) Host.AwakePending ();
		}

		public Component AddComponent (Type componentType) {
			foreach (RequireComponent r in componentType.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.type) == null) AddComponent (r.type);
			Component c = Attach (Host.Construct (componentType));
			if (c is MonoBehaviour) Host.Awake ((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		internal Component Attach (Component c) {
			c.owner = this;
			components.Add (c);
			Host.components.Add (c);
			return c;
		}

		public Component GetComponent (Type type) {
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType (c)) return c;
			return null;
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof (T));
		}

		public T[] GetComponents<T> () {
			return components.FindAll (c => !c.destroyed && c is T).ConvertAll (c => (T)(object)c).ToArray ();
		}

		// Active objects of the running scene only.
		public static GameObject Find (string name) {
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.inScene && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {

		internal GameObject owner;

		internal override bool dead { get { return destroyed || owner == null || owner.destroyed; } }

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
		/// in the project.
		/// </summary>
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken, started;

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine) {
			return Host.StartCoroutine (this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName) {
			return Host.StartCoroutine (this, (System.Collections.IEnumerator)Host.Method (GetType (), methodName).Invoke (this, null), methodName);
		}

		// Stops this component's running routines started by that name, as the engine does.
		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Host.routines)
				if (c.owner == this && c.method == methodName) c.done = true;
		}
	}

	public class Transform : Component {

		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }

		public Transform () {
			localRotation = Quaternion.identity;
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach (value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach (Transform newParent) {
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		public Vector3 position {
			// Scale takes no part here, since this Transform has none, unlike Unity's, where a
			// parent's scale also moves the child.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (xAngle, yAngle, zAngle, Space.Self);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Quaternion q = Quaternion.Euler (xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) localRotation = (localRotation * q).normalized;
			else rotation = (q * rotation).normalized;
		}
	}
}
