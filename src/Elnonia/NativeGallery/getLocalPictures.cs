using System;
using UnityEngine;

namespace Elnonia.NativeGallery
{
public class getLocalPictures : MonoBehaviour {
	
	private Action<Texture2D, ExifOrientation> callback;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The body is empty, so asking for local pictures has no effect here.
	/// </summary>
	public void localPicturesRequested()
	{
	
		


	}
}
}
