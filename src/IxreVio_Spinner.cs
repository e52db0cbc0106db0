/*
 * Rotates the object every frame about its local X, Y and Z axes at the set degrees per second.
 * Scaling by Time.deltaTime keeps the speed independent of frame rate.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Mitavex/Spinner")]


public class IxreVio_Spinner : MonoBehaviour {

	public bool XClockwise;
	public int XDegreesPerSecond;

	public bool YClockwise;
	public int YDegreesPerSecond;

	public bool ZClockwise;
	public int ZDegreesPerSecond;

	public virtual void  spinner (){

		// Each flag only picks the sign. For example, 90 degrees per second at 60 frames per
		// second turns 1.5 degrees per frame.
		if (XClockwise) transform.Rotate(XDegreesPerSecond * Time.deltaTime, 0, 0);
		if (!XClockwise) transform.Rotate(-XDegreesPerSecond * Time.deltaTime, 0, 0);

		if (YClockwise) transform.Rotate(0, YDegreesPerSecond * Time.deltaTime, 0);
		if (!YClockwise) transform.Rotate(0, -YDegreesPerSecond * Time.deltaTime, 0);

		if (ZClockwise) transform.Rotate(0, 0, ZDegreesPerSecond * Time.deltaTime);
		if (!ZClockwise) transform.Rotate(0, 0, -ZDegreesPerSecond * Time.deltaTime);

	}

	// Update is called once per frame

	public virtual void Update (){

		spinner ();

	}
}
