using UnityEngine;
using Vuforia;

public class arfocus : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Continuous autofocus is set once Vuforia starts and again on every resume.
		VuforiaARController.Instance.RegisterOnPauseCallback(OnPaused);
		VuforiaARController.Instance.RegisterVuforiaStartedCallback(OnVuforiaStarted);
	}

	private void OnVuforiaStarted()
	{
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
	}
	
	/// <summary>
	///    Called when app is paused / resumed
	/// </summary>
	private void OnPaused(bool paused)
	{
		if (!paused) {
			CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
		}
	}
}
