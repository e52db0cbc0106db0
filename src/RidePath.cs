using UnityEngine;

/// <summary>
/// A smooth curve (Catmull-Rom) through the child transforms of this object, in order, closing
/// back on the first. It is measured when first asked, in play or in the editor.
/// </summary>
public class RidePath : MonoBehaviour {

	Vector3[] nodes; // node positions, taken again when the number of nodes changes
	float[] meters; // distance along the curve at each sample
	const int samples = 500; // samples per node-to-node span

	// the curve's length in meters
	public float pathInMeters {
		get { Build (); return meters[meters.Length - 1]; }
	}

	public float length {
		get { return pathInMeters; }
	}

	// the point at fraction u of the length, so equal steps of u are equal distances
	public Vector3 PointOnPath (float u) {
		Build ();
		return Curve (Parameter (u));
	}

	// the same point as PointOnPath
	public Vector3 PointOnNormalizedPath (float u) {
		return PointOnPath (u);
	}

	// the point at curve parameter t; each node-to-node span is an equal share of 0..1
	Vector3 Curve (float t) {
		int i; float s; Vector3 p0, p1, p2, p3;
		Span (t, out i, out s, out p0, out p1, out p2, out p3);
		return 0.5f * (2 * p1 + (p2 - p0) * s + (2 * p0 - 5 * p1 + 4 * p2 - p3) * s * s + (3 * p1 - p0 - 3 * p2 + p3) * s * s * s);
	}

	// the unit direction of travel at fraction u of the length
	public Vector3 NormalOnNormalizedPath (float u) {
		int i; float s; Vector3 p0, p1, p2, p3;
		Build ();
		Span (Parameter (u), out i, out s, out p0, out p1, out p2, out p3);
		return (0.5f * ((p2 - p0) + 2 * (2 * p0 - 5 * p1 + 4 * p2 - p3) * s + 3 * (3 * p1 - p0 - 3 * p2 + p3) * s * s)).normalized;
	}

	void Build () {
		if (nodes != null && nodes.Length == transform.childCount) return;
		nodes = new Vector3[transform.childCount];
		for (int i = 0; i < nodes.Length; i++) nodes[i] = transform.GetChild (i).position;
		meters = new float[nodes.Length * samples + 1];
		for (int i = 1; i < meters.Length; i++) {
			float step = 1f / (meters.Length - 1);
			meters[i] = meters[i - 1] + Vector3.Distance (Curve ((i - 1) * step), Curve (i * step));
		}
	}

	// the span that holds curve parameter t (wrapped into 0..1), the share s of it, and its four nodes
	void Span (float t, out int i, out float s, out Vector3 p0, out Vector3 p1, out Vector3 p2, out Vector3 p3) {
		int n = nodes.Length;
		float at = (t - Mathf.Floor (t)) * n;
		i = Mathf.Min ((int)at, n - 1);
		s = at - i;
		p0 = nodes[(i + n - 1) % n];
		p1 = nodes[i];
		p2 = nodes[(i + 1) % n];
		p3 = nodes[(i + 2) % n];
	}

	// the curve parameter at fraction u of the length
	float Parameter (float u) {
		float d = (u - Mathf.Floor (u)) * meters[meters.Length - 1];
		int low = 0, high = meters.Length - 1;
		while (high - low > 1) {
			int mid = (low + high) / 2;
			if (meters[mid] <= d) low = mid; else high = mid;
		}
		float span = meters[high] - meters[low];
		return (low + (span > 0 ? (d - meters[low]) / span : 0)) / (meters.Length - 1);
	}
}
