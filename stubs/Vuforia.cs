// Stand-in for the Vuforia AR SDK (a device SDK), plain: the camera device, the started and pause callbacks,
// the behaviour on the AR camera, and image targets whose status the host sets. The camera device prints what it does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public class CameraDevice
	{
		public enum CameraDirection { CAMERA_DEFAULT, CAMERA_BACK, CAMERA_FRONT }
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_CONTINUOUSAUTO }

		public static CameraDevice Instance = new CameraDevice();

		public CameraDirection direction;
		public FocusMode focusMode;
		public bool initialized, started, torch;

		public CameraDirection GetCameraDirection() { return direction; }
		public bool Init(CameraDirection cameraDirection) { direction = cameraDirection; initialized = true; return true; }
		public bool Deinit() { initialized = false; return true; }
		public bool Start() { started = initialized; if (started) Console.WriteLine("camera " + direction + " started"); return started; }
		public bool Stop() { started = false; return true; }
		public bool SetFocusMode(FocusMode mode) { focusMode = mode; Console.WriteLine("focus " + mode); return true; }
		public bool SetFlashTorchMode(bool on) { torch = on; Console.WriteLine(on ? "torch on" : "torch off"); return true; }
	}

	public class VuforiaARController
	{
		public static VuforiaARController Instance = new VuforiaARController();

		List<Action> startedCallbacks = new List<Action>();
		List<Action<bool>> pauseCallbacks = new List<Action<bool>>();

		public void RegisterVuforiaStartedCallback(Action callback) { startedCallbacks.Add(callback); }
		public void RegisterOnPauseCallback(Action<bool> callback) { pauseCallbacks.Add(callback); }
		internal void Started() { foreach (Action a in startedCallbacks.ToArray()) a(); }
		internal void Paused(bool paused) { foreach (Action<bool> a in pauseCallbacks.ToArray()) a(paused); }
	}

	/// <summary>On the AR camera: starts the camera device the frame after it is enabled, then calls the started callbacks.</summary>
	public class VuforiaAbstractBehaviour : MonoBehaviour
	{
		bool starting;

		void OnEnable() { starting = true; }

		void Update()
		{
			if (!starting) return;
			starting = false;
			CameraDevice.Instance.Init(CameraDevice.Instance.direction);
			CameraDevice.Instance.Start();
			VuforiaARController.Instance.Started();
		}

		void OnDisable() { CameraDevice.Instance.Stop(); }

		void OnApplicationPause(bool paused) { VuforiaARController.Instance.Paused(paused); }
	}

	public class VuforiaBehaviour : VuforiaAbstractBehaviour { }

	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	/// <summary>An image target; the host reports what the camera sees through OnTrackerUpdate.</summary>
	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

		public Status CurrentStatus;
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

		public void OnTrackerUpdate(Status newStatus)
		{
			Status previous = CurrentStatus;
			CurrentStatus = newStatus;
			foreach (ITrackableEventHandler h in handlers.ToArray()) h.OnTrackableStateChanged(previous, newStatus);
		}
	}
}
