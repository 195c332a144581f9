/*
 * Switches the Vuforia camera between front and default. Back or default goes to front, and
 * anything else returns to default. The device is then stopped, deinitialised, reinitialised with
 * the new direction and restarted, in that order.
 */
using UnityEngine;
using Vuforia;

public class DirSwap : MonoBehaviour
{

	private VuforiaAbstractBehaviour mQCAR;


	void Awake()
	{
	}

	public void ToggleCamera()
	{
		Debug.Log ("CameraSwap");
			
		CameraDevice.CameraDirection camDir;

		CameraDevice.CameraDirection _camerastate = CameraDevice.Instance.GetCameraDirection ();
		if (_camerastate == CameraDevice.CameraDirection.CAMERA_BACK ||
			_camerastate == CameraDevice.CameraDirection.CAMERA_DEFAULT)
		{
			camDir = CameraDevice.CameraDirection.CAMERA_FRONT;
		} else {
			camDir = CameraDevice.CameraDirection.CAMERA_DEFAULT;
		}

		CameraDevice.Instance.Stop ();
		CameraDevice.Instance.Deinit ();
		CameraDevice.Instance.Init (camDir);
		CameraDevice.Instance.Start ();
	}
}
