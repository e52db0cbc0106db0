/*
 * Checks the camera manager: a number key leaves only that camera active, and z freezes the chosen
 * camera so it stops following its mount until z or a camera key releases it.
 */
using UnityEngine;
using Xunit;

// Camera keys and the z freeze.
public class CameraManagerTests : Scene {

	[Fact]
	public void OnlyTheChosenCameraIsActiveAndZFreezesIt () {
		Transform mount = Make<Transform> ("mount");
		var manager = Make<IxreVio_Camera_Manager> ("cameras");
		manager.cameras = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			manager.cameras[i] = new GameObject ("camera" + i);
			manager.cameras[i].transform.parent = mount;
			manager.cameras[i].transform.localPosition = new Vector3 (0, 2, 0);
		}

		Host.Frame ("2");
		Assert.False (manager.cameras[0].activeSelf);
		Assert.True (manager.cameras[1].activeSelf);
		Assert.False (manager.cameras[2].activeSelf);

		// After z the mount moves 5 along x, yet camera1 stays at x 0; its y of 2 is its local
		// offset on a mount at y 0.
		Host.Frame ("z");
		mount.position = new Vector3 (5, 0, 0);
		Host.Frame ();
		Assert.Equal (2, manager.cameras[1].transform.position.y);
		Assert.Equal (0, manager.cameras[1].transform.position.x);

		// A second z releases the freeze, and camera1 catches up to the mount's x of 5.
		Host.Frame ("z");
		Assert.Equal (5, manager.cameras[1].transform.position.x);

		// any camera key unfreezes too
		Host.Frame ("z");
		mount.position = new Vector3 (9, 0, 0);
		// Key 3 releases the freeze and switches to camera2 in the same frame; camera1 still
		// tracks the mount to x 9 while inactive.
		Host.Frame ("3");
		Assert.Equal (9, manager.cameras[1].transform.position.x);
		Assert.False (manager.freezeCam);
		Assert.True (manager.cameras[2].activeSelf);
		Assert.False (manager.cameras[1].activeSelf);
	}
}
