// Stand-in for the CaptureAndSave plug-in: at the end of the frame it writes the screen as a JPG into the
// album, as NativePluginGallery does, and reports through CaptureAndSaveEventListener.onError when it can't.
using System;
using System.Collections;
using Elnonia.NativeGallery;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
	public void CaptureAndSaveToAlbum() { StartCoroutine("Capture"); }

	IEnumerator Capture()
	{
		yield return new WaitForEndOfFrame();
		Texture2D shot = new Texture2D(Screen.width, Screen.height);
		shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		try { new NativePluginGallery()._savePictureToAlbum(shot, "Jpg"); }
		catch (Exception e) { CaptureAndSaveEventListener.Error(e.Message); }
	}
}

public static class CaptureAndSaveEventListener
{
	public static event Action<string> onError;
	internal static void Error(string message) { if (onError != null) onError(message); }
}
