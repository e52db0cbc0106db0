using System;
using UnityEngine;
using Xunit;

// The stand-in and some scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds objects the way a scene holds them; every test starts from an empty scene.
/// </summary>
public abstract class Scene {

	protected Scene () {
		Host.Reset ();
	}

	protected static T Make<T> (string name, Vector3 position = default (Vector3)) where T : Component {
		var go = new GameObject (name);
		go.transform.position = position;
		return go.GetComponent<T> () ?? go.AddComponent<T> ();
	}

	// A closed path through eight nodes on a circle of radius 10 around the origin (about 62 m).
	protected static T Path<T> () where T : RidePath {
		var path = new GameObject ("path");
		for (int i = 0; i < 8; i++) {
			double a = i * Math.PI / 4;
			new GameObject ("node" + i).transform.parent = path.transform;
			path.transform.GetChild (i).position = new Vector3 ((float)(10 * Math.Cos (a)), 0, (float)(10 * Math.Sin (a)));
		}
		return path.AddComponent<T> ();
	}

	protected static SphereCollider Sphere (Component c, float radius) {
		var s = c.gameObject.AddComponent<SphereCollider> ();
		s.radius = radius;
		return s;
	}
}
