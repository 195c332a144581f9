/*
 * Toggles the camera flash torch, tracking whether it is on in a local flag instead of asking the
 * device.
 */
using UnityEngine;
using Vuforia;

public class torchlighttoggle : MonoBehaviour {
	bool activated;

	public torchlighttoggle() {
	}

	public void togglelight () {
		if (activated) {
			CameraDevice.Instance.SetFlashTorchMode (false);
			activated = false;
		} else {
			CameraDevice.Instance.SetFlashTorchMode (true);
			activated = true;
		}
	}
}
