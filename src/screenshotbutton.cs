using UnityEngine;
using System.Collections;
using Elnonia.NativeGallery;

public class screenshotbutton : MonoBehaviour {

	//control for native fragment
	NativePluginGallery _pluginGallery = new NativePluginGallery();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ButtonShot()
	{
	
	StartCoroutine("getScreenShot");

	}

	IEnumerator waitTime(float time)
	{
		yield return new WaitForSeconds(time);
	}


	IEnumerator getScreenShot(){

		// Reads the screen once the frame is drawn, at its current size, before it is scaled down.
		yield return new WaitForEndOfFrame ();
		Texture2D texture = new Texture2D (Screen.width, Screen.height);
		
		
		//read Screenpixels
		texture.ReadPixels (new Rect (0, 0, texture.width, texture.height), 0, 0);
		
		//apply Changes
		texture.Apply ();

		Texture2D _foto = _resampleTexture (texture, 100, 180);
		Destroy (texture);


		// Only the resampled texture is saved, with the format string Jpg.
		_pluginGallery._savePictureToAlbum(_foto,"Jpg");
		Destroy (_foto);

	}



	/// <summary>
	/// Resamples by blitting into a temporary render texture and reading it back. Aspect ratio is
	/// not kept, so 1080x1920 becomes 100x180. The source's filter mode is also changed.
	/// </summary>
	private Texture2D _resampleTexture(Texture2D source, int newWidth, int newHeight)
	{
		
		source.filterMode = FilterMode.Bilinear;
		RenderTexture rt = RenderTexture.GetTemporary(newWidth, newHeight);
		rt.filterMode = FilterMode.Bilinear;
		RenderTexture.active = rt;
		Graphics.Blit(source, rt);
		Texture2D nTex = new Texture2D(newWidth, newHeight);
		nTex.ReadPixels(new Rect(0, 0, newWidth, newHeight), 0, 0);
		nTex.Apply();
		// Unbinds the render texture before releasing it so the temporary is returned to the pool.
		RenderTexture.active = null;
		RenderTexture.ReleaseTemporary(rt);
		return nTex;
	}
}
