// Stand-in for the game engine, not the engine: the built-in components and attributes the scripts
// use, keeping their state for the host to read back. No sound is played and nothing is drawn.
using System;
using System.Collections;

namespace UnityEngine {

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public float pitch = 1;
		public bool loop;
		public bool playOnAwake = true;
		[SerializeField] float level = 1;

		public float volume {
			get { return level; }
			set { level = Mathf.Clamp (value, 0, 1); }
		}

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only sets isPlaying, and playOnAwake is never read here. Unlike in Unity, a source
		/// does not start by itself when its object awakes.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public void Stop () { isPlaying = false; }
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class Material : Object {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Renderer : Component {

		Material own;

		// Each renderer has its own material.
		public Material material {
			get { if (own == null) own = new Material (); return own; }
			set { own = value; }
		}
	}

	public class GUITexture : Behaviour {
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public enum Space { World, Self }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class HideInInspector : Attribute {
	}

	public class SerializeField : Attribute {
	}

	public class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent (Type requiredComponent) { type = requiredComponent; }
	}
}
