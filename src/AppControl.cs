/*
 * Drives the app's screens as a state machine. Other code sets curr_appState, and Update sees that
 * it differs from prev_appState and calls handleStateChange. That method switches cameras,
 * colliders, targets and panels for the new state, and OnAppStateChanged is raised after it. Each
 * new state is saved through DataInputOutput. Start restores the saved state, or begins at welcome
 * on a first run, and captures go through makeScreenshot, which hides the GUI camera while
 * DataInputOutput reads the screen.
 */
using System.Collections;
using UnityEngine;

public class AppControl : MonoBehaviour
{
	//! The app states
	public enum appState
	{
		main,
		armode,
		photomode,
		welcome,
		singlephoto,
        create
	}

	/// <summary>
	/// Subscribers receive the state just applied; every invocation is null-guarded because the
	/// event may have no listeners.
	/// </summary>
	public delegate void stateChange (appState _appState);
	public static event stateChange OnAppStateChanged;
	/// <summary>
	/// Static so other scripts can reach it; it is filled in Start from this object's AudioSource.
	/// </summary>
	public static AudioSource _audiofeedback;


	public appState curr_appState;
	/// <summary>
	/// Holds the last state applied by handleStateChange; Update compares it with curr_appState to
	/// detect a pending change.
	/// </summary>
	public appState prev_appState;
	public appState com_appState;

	public GameObject arCam;
	public GameObject vrCam;
	public GameObject backgroundcam;
	public GameObject backgroundpanel;
	public GameObject arTargets;

	public GameObject arButton;
	public GameObject vrButton;
	public GameObject arCollider;
	public GameObject vrCollider;
	public GameObject UserInterface;
	public GameObject GUICam;
	public GameObject StickerPanel;
	public appInfoData _appInfoData;
	public experiencebehaviour _experiences;
	public UITexture singleimage;
	public galleryImage actualsingleimage;
	public UITweener gesichertInfo;

	public GameObject firstexplorepanel;
	public GameObject firstcreatepanel;
	public GameObject cantAccessScreen;
	public GameObject startARCamscreen;

    //! local variables
    private bool arcamdirection;
	public int layerdepth = 0;

    void Start()
	{

		_audiofeedback = GetComponent<AudioSource> ();
			// The first-run flags are set true before loading; if localinfo.xml exists they are
			// replaced by the saved values, otherwise they stay true and the app opens on welcome.
			_appInfoData.firststart = true;
			_appInfoData.firstcreate = true;
			_appInfoData.firstexplore = true;
		GetComponent<DataInputOutput> ().loadlocalInformation ();

		Debug.Log ("firstappstart:" + _appInfoData.firststart.ToString());
		if (_appInfoData.firststart) {
			curr_appState = appState.welcome;
			if (OnAppStateChanged != null) {
				OnAppStateChanged (curr_appState);
			}
		} else {
			// A saved singlephoto has already been turned into photomode by loadlocalInformation.
			curr_appState = _appInfoData.lastState;
		}

        // notify initial app state

		if (OnAppStateChanged != null) {
			OnAppStateChanged (curr_appState);
		}

		//init app state
		handleStateChange(curr_appState);

		// Copies the saved experience index into the experience behaviour.
		_experiences.actualexperience = _appInfoData.actualexperience;

		Debug.Log ("firstappstart:" + _appInfoData.firststart.ToString());
		// Camera-roll errors reported by the capture plugin open cantAccessScreen.
		CaptureAndSaveEventListener.onError += cantAccessCameraRoll;

		startARCamscreen.SetActive (false);
	}

	void Update()
	{
        // handle app state -> immediately adjust state if it differs from
        //	previous app state
        if(curr_appState != prev_appState)
		{
			// handleStateChange sets prev_appState, so each change is applied once; setters such
			// as closewelcomescreen only change curr_appState and rely on this check on the next
			// frame.
			handleStateChange(curr_appState);

			if (OnAppStateChanged != null) {
				OnAppStateChanged (curr_appState);
			}
		}

		// Android only
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Back from welcome quits the app; from any other state it returns to welcome.
			if(curr_appState == appState.welcome)
				Application.Quit();
			else
				curr_appState = appState.welcome;
		}
	}

	public void handleStateChange(appState new_state)
	{
		// Every transition puts the background camera and panel on layer 9 and hides StickerPanel,
		// which only the create and singlephoto branches show again.
		backgroundcam.layer = 9;
		backgroundpanel.layer = 9;
		Debug.Log ("Appcontroller State" + new_state.ToString ());
		StickerPanel.SetActive (false);
		switch (new_state)
		{
		case appState.welcome:
			_appInfoData.firststart = false;
			break;
		case appState.armode:
			// The explore intro panel appears on the first armode entry only; the cleared flag is
			// saved at the end of this method.
			if (_appInfoData.firstexplore) {
				firstexplorepanel.SetActive (true);
				_appInfoData.firstexplore = false;
			}
			if (!arCam.activeSelf) {
				// The AR camera is started through a coroutine that covers the switch with
				// startARCamscreen.
				StartCoroutine("StartARCam");
			}
			if (!arTargets.activeSelf) {
				arTargets.SetActive (true);
			}
			if (vrCam.activeSelf) {
				vrCam.SetActive (false);
			}
			if (vrCollider.activeSelf) {
				vrCollider.SetActive (false);
			}
			if (!arCollider.activeSelf) {
				arCollider.SetActive (true);
			}
			break;
		case appState.create:
			if (_appInfoData.firstcreate) {
				firstcreatepanel.SetActive (true);
				_appInfoData.firstcreate = false;
			}
			// Unlike armode, create turns the AR camera on at once, with the targets off and the
			// VR collider in place of the AR collider.
			if (!arCam.activeSelf) {
				arCam.SetActive (true);
			}
			if (arTargets.activeSelf) {
				arTargets.SetActive (false);
			}
			if (vrCam.activeSelf) {
				vrCam.SetActive (false);
			}
			if (arCollider.activeSelf) {
				arCollider.SetActive (false);
			}
			if (!vrCollider.activeSelf) {
				vrCollider.SetActive (true);
			}
			StickerPanel.SetActive (true);
			break;      
		case appState.photomode:
			if (_appInfoData.firstcreate) {
				firstcreatepanel.SetActive (true);
				_appInfoData.firstcreate = false;
			}
			// photomode runs on the VR camera; arCollider is switched off only when arCam was
			// active.
			if (arCam.activeSelf) {
				arCam.SetActive (false);
				arCollider.SetActive (false);
			}
			if (arTargets.activeSelf) {
				arTargets.SetActive (false);
			}
			if (!vrCam.activeSelf) {
				vrCam.SetActive (true);
			}
			if (vrCollider.activeSelf) {
				vrCollider.SetActive (false);
			}
			break;
		case appState.singlephoto:
			StickerPanel.SetActive (true);
			if (arCam.activeSelf) {
				arCam.SetActive (false);
				arCollider.SetActive (false);
			}
			if (!vrCam.activeSelf) {
				vrButton.SetActive (true);
				vrCam.SetActive (true);
			}
			if (vrCollider.activeSelf) {
				vrCollider.SetActive (false);
			}
			// Reads the full picture for actualsingleimage from disk, so screenSingleImage must
			// set it before switching here.
			singleimage.mainTexture = GetComponent<DataInputOutput> ().requestSingleImage (actualsingleimage);
			break;
		}
		prev_appState = new_state;


		// Every transition is written to localinfo.xml, including any first-run flags cleared
		// above.
		_appInfoData.lastState = new_state;
		GetComponent<DataInputOutput>().createlocalappstatus();

	}

	public void closewelcomescreen()
	{
		curr_appState = appState.armode;
	}

	public void goToWebsite()
	{
		Application.OpenURL("http://www.renmeto.example");
	}

	public void toggleCamMode(){
		if (arCam.activeSelf) {
			arCam.GetComponent<DirSwap> ().ToggleCamera ();
		}
	}

	/// <summary>
	/// startARCamscreen stays up for half a second before and half a second after the AR camera is
	/// activated.
	/// </summary>
	IEnumerator StartARCam(){
		startARCamscreen.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		arCam.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		startARCamscreen.SetActive (false);
	}
		

	public void cameraButton(){
		Debug.Log ("Cam Button pressed");
		if (curr_appState == appState.armode) {
			StartCoroutine ("makeScreenshot");
		}
		if (curr_appState == appState.create) {
			StartCoroutine ("makeScreenshot");
		}
        // In singlephoto the camera button acts as a click on vrButton instead of taking a
        // capture.
        if (curr_appState == appState.singlephoto)
        {
			vrButton.GetComponent<GUIButtonLogic> ().iwasclicked ();
        }
			
	}

	/// <summary>
	/// GUICam is off for two frame ends so the UI is left out of the capture. It stays off for
	/// three more while takeScreen, running as its own coroutine on DataInputOutput, waits for
	/// frame ends before reading pixels. gesichertInfo then plays.
	/// </summary>
	IEnumerator makeScreenshot(){
		GUICam.SetActive (false);
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		GetComponent<DataInputOutput> ().makeScreenshot ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		GUICam.SetActive (true);
		gesichertInfo.PlayForward ();
	}

	public void screenSingleImage(galleryImage gi){
		actualsingleimage = gi;
		curr_appState = appState.singlephoto;
	}

	public void vrpicturesave(){
		if (curr_appState == appState.singlephoto) {
			StartCoroutine ("makeScreenshot");
		}
	}

	/// <summary>
	/// The flag sends the next capture to the device album instead of the picture directory;
	/// takeScreen clears it when done.
	/// </summary>
	public void takepicturetoroll(){
		GetComponent<DataInputOutput> ().taketoroll = true;
		vrpicturesave ();
	}

	public void deletepicturefromGallery(galleryImage gi){
		GetComponent<DataInputOutput> ().deletepicture (gi.filename);
		// The state change goes through the menubehaviour on the 2DPanel object instead of setting
		// curr_appState here.
		GameObject.Find ("2DPanel").GetComponent<menubehaviour> ().changeState (appState.photomode);
	}

	public void deletepicture(){
		GetComponent<DataInputOutput> ().deletepicture (actualsingleimage.filename);
		curr_appState = appState.photomode;
	}

	void cantAccessCameraRoll(string message){
		cantAccessScreen.SetActive (true);
	}

	public void deactivateAccessScreen(){
		cantAccessScreen.SetActive (false);
	}
}
