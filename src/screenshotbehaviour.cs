using UnityEngine;
using Elnonia;
using System.Xml.Serialization;

public class screenshotbehaviour : MonoBehaviour 
{
	public int thumbresolution;
	public void takeScreenshot()
	{
		// The file is written asynchronously, after the current frame renders; on the phone the name is
		// appended to persistentDataPath.
		Application.CaptureScreenshot( findscreenshotname());
	}

    private string findscreenshotname()
    {
        // The name is fixed, so every capture overwrites the previous picture.
        return "mypicture.png";
    }
}
