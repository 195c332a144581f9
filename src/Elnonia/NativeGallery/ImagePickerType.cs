/*
 * Lists three image picker source types as enum members, numbered 0 to 2.
 */
using UnityEngine;

namespace Elnonia.NativeGallery
{ 
	public enum ImagePickerType
	{
		UIImagePickerControllerSourceTypePhotoLibrary, 
		UIImagePickerControllerSourceTypeCamera,
		UIImagePickerControllerSourceTypeSavedPhotosAlbum
	}
}
