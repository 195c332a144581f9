using System;
using System.IO;
using UnityEngine;

namespace Elnonia.NativeGallery
{
	/// <summary>
	/// Saves pictures into the device album, the user's pictures folder.
	/// </summary>
	public class NativePluginGallery
	{
		/// <summary>
		/// "Jpg" writes a JPG, any other format a PNG, as a new file; throws when the album is missing.
		/// </summary>
		public void _savePictureToAlbum(Texture2D texture, string format)
		{
			string album = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.DoNotVerify);
			string ending = format == "Jpg" ? ".jpg" : ".png";
			byte[] bytes = format == "Jpg" ? texture.EncodeToJPG() : texture.EncodeToPNG();
			int number = 0;
			while (File.Exists(Path.Combine(album, "picture_" + number + ending))) {
				number++;
			}
			File.WriteAllBytes(Path.Combine(album, "picture_" + number + ending), bytes);
		}
	}
}
