/*
 * Reads and writes appInfoData as XML in localinfo.xml, and saves screen captures as
 * picture_N.jpg, each with a 256x256 thumbnail. Start creates both directories, lists existing
 * pictures and picks the next free number, and every save rescans the directory to advance that
 * number. AppControl calls in to load and save state, take captures and delete pictures, and
 * thumbnails are handed to the photobooth one per frame.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Linq;

/// <summary>
/// Owns the files under persistentDataPath: localinfo.xml for app state, pictures in /renmeto/, and
/// "th"-prefixed thumbnails in /thumbs/.
/// </summary>
public class DataInputOutput : MonoBehaviour
{
	/// <summary>
	/// After Start or a load, this and AppControl._appInfoData refer to the same object, so each
	/// save writes AppControl's current flags and state.
	/// </summary>
	public appInfoData _data;
	public bool createdataset;
	byte[] fileData;
	/// <summary>
	/// Number used in the next picture name; with no pictures on disk it stays 50000, so the first
	/// capture is picture_50000.jpg.
	/// </summary>
	public int freefileslotnumber = 50000;
	float timeouttime = 0;
	public bool success;
	public bool createnewdataset;
	public List<galleryImage> _galleryImages;
	public photoboothbehaviour _photoboothbehaviour;
	private string thumbdirectory;
	private string picturedirectory;
	private CaptureAndSave snapShot;
	/// <summary>
	/// When true, the next capture goes to the device album through CaptureAndSave, and no picture
	/// or thumbnail file is written.
	/// </summary>
	public bool taketoroll;

	void Awake(){

		// Makes Mono's XmlSerializer use reflection instead of generated code; set in Awake so it
		// is in place before anything serializes in Start.
		System.Environment.SetEnvironmentVariable ("MONO_REFLECTION_SERIALIZER", "yes");
	}

	void Start()
	{
		_data = GetComponent<AppControl> ()._appInfoData;
		snapShot = FindObjectOfType<CaptureAndSave> ();

		thumbdirectory = Application.persistentDataPath + "/thumbs/";
		picturedirectory = Application.persistentDataPath + "/renmeto/";
		UnityEngine.Debug.Log ("Picturedirectory" + picturedirectory);
		UnityEngine.Debug.Log(picturedirectory);
		// Both directories are created before readDataPath lists the picture directory.
		if (!Directory.Exists(picturedirectory)) {Directory.CreateDirectory(picturedirectory);}
		if (!Directory.Exists(thumbdirectory)) {Directory.CreateDirectory(thumbdirectory);}
		// findFilename works on the list readDataPath has just rebuilt.
		readDataPath ();
		findFilename ();
	}

	public void loadlocalInformation(){
		if (File.Exists (Application.persistentDataPath + "/localinfo.xml")) {
			XmlSerializer serializer = new XmlSerializer (typeof(appInfoData));
			TextReader tr = new StreamReader (Application.persistentDataPath + "/localinfo.xml"); 
			_data = (appInfoData)serializer.Deserialize (tr);
			tr.Close ();
			Debug.Log ("Dataloaded. Firstart is:" + _data.firststart.ToString ());
			//wenn singlephoto, dann einstellen auf photomode
			if (_data.lastState == AppControl.appState.singlephoto) {_data.lastState = AppControl.appState.photomode;}
			// The loaded object replaces AppControl's data. A saved singlephoto was turned into
			// photomode just above, as appInfoData stores no selected picture.
			GetComponent<AppControl>()._appInfoData = _data;
		} else {
			// With no file yet, the current data is written out so later loads find it.
			createlocalappstatus ();
		}

	}

	public void createlocalappstatus(){
		UnityEngine.Debug.Log("AppStatusSaved");
		XmlSerializer serializer = new XmlSerializer (typeof(appInfoData));

		// StreamWriter overwrites localinfo.xml completely on each save.
		TextWriter tr = new StreamWriter (Application.persistentDataPath + "/localinfo.xml");
		serializer.Serialize (tr, _data);
		tr.Close ();
	}

	/// <summary>
	/// Looks directly under persistentDataPath, not in the picture or thumbnail directories.
	/// </summary>
	public bool fileexist(String name){
		if (File.Exists (Application.persistentDataPath + "/" + name)) {
			return true;
		} else {
			return false;
		}
	}

	public void readDataPath(){
		DirectoryInfo dir = new DirectoryInfo (picturedirectory); 
		FileInfo[] info = dir.GetFiles ();
		_galleryImages.Clear ();
		foreach (FileInfo f in info) {
			// Only names beginning with picture are added, and the list is rebuilt from scratch on
			// each call.
			if (f.Name.Substring (0, 7) == "picture") {
				galleryImage g = new galleryImage ();
				g.filename = f.Name;
				g.lastSaved = f.LastWriteTime;
				_galleryImages.Add (g);
			}
		}
	}

	public void findFilename(){
		UnityEngine.Debug.Log ("FindNameSlot");
		if (_galleryImages.Count > 0) {
		_galleryImages = _galleryImages.OrderBy (x => x.filename).ToList ();
		}
		if (_galleryImages.Count == 0) {
			return;
		}
		int result=0;

		// The slot is the number in the last name in sorted order plus one. "picture_50003.jpg" splits on
		// '.' and '_' into picture, 50003 and jpg, giving 50004.
		galleryImage lastGi = _galleryImages.Last ();
		string[] words = lastGi.filename.Split ("._".ToCharArray());
		foreach (string word in words) {
			UnityEngine.Debug.Log (word);
		}

		result = int.Parse(words [1])+1;

		freefileslotnumber = result;
		Debug.Log (freefileslotnumber.ToString ());
	}

	public void makeScreenshot(){
		StartCoroutine ("takeScreen");
	}

	public void deletepicture(string filename){
		// A thumbnail has the picture's name with a th prefix, so both files are removed together.
		File.Delete (picturedirectory + filename);
		File.Delete (thumbdirectory + "th" + filename);
	}

	public void saveScreenfomPhone(Texture2D _tex){
        string name = "picture_" + freefileslotnumber.ToString() + ".jpg";
        string savepath = picturedirectory + name;

        // Saves the passed texture under the next free number. That same texture is then scaled
        // with TextureScale.Bilinear and written as the thumbnail before a rescan.
        Texture2D tex = _tex;
        byte[] bytes = tex.EncodeToJPG ();
        File.WriteAllBytes (savepath, bytes);

        int width = Screen.width;
        int height = Screen.width;
		UnityEngine.Debug.Log ("create new width and height");
        tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		UnityEngine.Debug.Log ("create new texture");
		tex = _tex;
		UnityEngine.Debug.Log ("do readpixels again");
        name = "th" + name;
        savepath = thumbdirectory + name;
        TextureScale.Bilinear (tex, 256, 256);
		UnityEngine.Debug.Log ("texture scaled!");
        bytes = tex.EncodeToJPG ();
		UnityEngine.Debug.Log ("texture encoded");
        File.WriteAllBytes (savepath, bytes);
        taketoroll = false;
        readDataPath ();
        findFilename ();
	}

	IEnumerator takeScreen(){
		//warte solange auf frame_end_frame bufferten Inhalt des Screenshots
		yield return new WaitForEndOfFrame ();

		String filename = "picture_"+freefileslotnumber.ToString ()+".jpg";
		Debug.Log (Application.persistentDataPath);
		UnityEngine.Debug.Log ("picturedirectory" + picturedirectory);
		UnityEngine.Debug.Log (picturedirectory + filename);
		String savepath = picturedirectory + filename;
		UnityEngine.Debug.Log (savepath);

		// Holt die Texturinfo vom Screenshot
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		yield return new WaitForEndOfFrame ();
		// Full-screen capture, read from the lower-left corner.
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply ();
		UnityEngine.Debug.Log ("Texture applied");

		byte[] bytes = tex.EncodeToJPG ();
		if (!taketoroll) {
			
			File.WriteAllBytes (savepath, bytes);
			UnityEngine.Debug.Log ("Texture saved");
		}
		// Album captures skip both file writes and leave the capture to CaptureAndSave.
		if (taketoroll) {
			snapShot.CaptureAndSaveToAlbum ();
		}

		width = Screen.width;
		// The thumbnail reads a square Screen.width pixels on each side; on a 1080x1920 screen
		// that is the lower 1080x1080 region, scaled to 256x256.
		height = Screen.width;
		UnityEngine.Debug.Log ("create new width and height");
		// Each texture is destroyed once it has been encoded.
		Destroy (tex);
		tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		UnityEngine.Debug.Log ("create new texture");
		yield return new WaitForEndOfFrame ();
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		UnityEngine.Debug.Log ("do readpixels again");
		filename = "th" + filename;
		savepath = thumbdirectory + filename;
		TextureScale.Bilinear (tex, 256, 256);
		UnityEngine.Debug.Log ("texture scaled!");
		bytes = tex.EncodeToJPG ();
		Destroy (tex);
		UnityEngine.Debug.Log ("texture encoded");
		if (!taketoroll) {
			File.WriteAllBytes (savepath, bytes);

		}
		taketoroll = false;
		// The rescan moves freefileslotnumber past the file just written.
		readDataPath ();
		findFilename ();

	}

	public void fillPictures(){
		StartCoroutine ("ie_fillpictures");
	}

	/// <summary>
	/// Loads one thumbnail per frame into the photobooth; each listed picture is expected to have
	/// its th thumbnail in the thumbs directory.
	/// </summary>
	IEnumerator ie_fillpictures(){
		readDataPath ();
		foreach(galleryImage gi in _galleryImages){

			// LoadImage resizes the texture to the stored image, so 256x256 is only a starting
			// size.
			Texture2D tex = new Texture2D(256, 256, TextureFormat.RGB24, false);
			//download from user created Directory
			string filename = "th" + gi.filename;
			string loadpath = thumbdirectory + filename;
			var mbytes = File.ReadAllBytes (loadpath);
			tex.LoadImage (mbytes);
			_photoboothbehaviour.addPicture (tex, gi);
			yield return null;
		}
	}

	/// <summary>
	/// Returns a new texture holding the full picture on each call.
	/// </summary>
	public Texture2D requestSingleImage(galleryImage gi){
		Texture2D tex = new Texture2D(256, 256, TextureFormat.RGB24, false);
		string filename = gi.filename;
		string loadpath = picturedirectory + filename;
		var mbytes = File.ReadAllBytes (loadpath);
		tex.LoadImage (mbytes);
		return tex;
	}
}
