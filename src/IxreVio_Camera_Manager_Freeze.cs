using UnityEngine;

public partial class IxreVio_Camera_Manager {

	Transform frozenCam; // the camera held still, if any
	Transform frozenMount; // what it was mounted on
	Vector3 mountPosition; // its place on the mount
	Quaternion mountRotation;

	/// <summary>
	/// Holds the current camera still where it is, while what it is mounted on goes on moving.
	/// </summary>
	public virtual void CamFreeze (){

		frozenCam = cameras [ currentCam ].transform;
		frozenMount = frozenCam.parent;
		mountPosition = frozenCam.localPosition;
		mountRotation = frozenCam.localRotation;
		frozenCam.parent = null;

	}

	/// <summary>
	/// Puts a frozen camera back where it was mounted; with none frozen it changes nothing.
	/// </summary>
	public virtual void CamUnfreeze (){

		if (frozenCam == null) return;

		frozenCam.parent = frozenMount;
		frozenCam.localPosition = mountPosition;
		frozenCam.localRotation = mountRotation;
		frozenCam = null;

	}
}
