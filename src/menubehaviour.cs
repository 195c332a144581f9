/*
 * Rebuilds the screen layout whenever AppControl reports a new appState. Start subscribes
 * changeState to AppControl.OnAppStateChanged, and OnDestroy unsubscribes it. changeState first
 * calls clearUI, which hides every screen, closes both menus and destroys created objects,
 * stickers and dots. It then enables only the parts that belong to the new state and aligns the
 * explore and create buttons and the mode tweeners. The public toggle methods either act on a menu
 * when the current state allows it or set AppControl.curr_appState to switch mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class menubehaviour : MonoBehaviour {

#region ScreenComponents
	[Header("ScreenComponents")]
	public GameObject			screen_background;
	public GameObject 			header;
	public GameObject 			footer;

	public GameObject 			screen_welcome;
	public GameObject 			screen_photobooth;
	public GameObject			screen_singleImage;

	public GameObject			menu_sandwich;

	public GUIButtonLogic 	explorebutton;
	public GUIButtonLogic 	createbutton;
	public GUIButtonLogic 	sandwichbutton;
	public GUIButtonLogic	saveButton;

	public GameObject 		savebuttonobject;
	public GameObject		deletebuttonobject;
	public GameObject 		switchCambutton;

	public UITweener		arModeButton;
	public UITweener		gallerymodeButton;

	/// <summary>
	/// Holds the last state handled here; _prevState takes its old value at the end of changeState.
	/// </summary>
	private AppControl.appState _appState;

	private AppControl.appState _prevState;

	private AppControl _appcontrol;

	public GameObject 		_stickerPanel;


	public GameObject 		_drawingPlane;

	public UITweener 		explorerstrich;
	public UITweener 		createstrich;

	/// <summary>
	/// Static, so the list is shared by all instances; deleteCreatedObjects destroys its entries
	/// and then empties it.
	/// </summary>
	public static List<GameObject> createdObjects = new List<GameObject>();



	#endregion



	public photoboothbehaviour _photoboothbehaviour;
	public exploremenubehaviour _explorer;
	public createmenubehaviour	_createmenu;



	// Use this for initialization
	void Start () {



		_appcontrol = GameObject.Find("AppController").GetComponent<AppControl>();
		// Seeding _appState here means the first changeState records this starting state as
		// _prevState.
		_appState = _appcontrol.curr_appState;

		// Every state change after this point rebuilds the UI through changeState, until this is destroyed.
		AppControl.OnAppStateChanged += changeState;

		//ClearUI
		clearUI();

	
	}

	void OnDestroy () {
		AppControl.OnAppStateChanged -= changeState;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void changeState(AppControl.appState _newState)
	{

		Debug.Log("changeMenuState");

		//Clear Components
		clearUI();

		// Any state without a case leaves the UI exactly as clearUI left it.
		switch(_newState) {

				

			// Welcome shows no header or footer, yet it enables the save, delete and switch-camera
			// buttons.
			case AppControl.appState.welcome :
				screen_background.SetActive(true);

				//Welcome Screen
				screen_welcome.SetActive(true);
				savebuttonobject.SetActive(true);
				deletebuttonobject.SetActive(true);
				switchCambutton.SetActive(true);



			break;

			case AppControl.appState.main :

				screen_background.SetActive(true);
				header.SetActive(true);
				footer.SetActive(true);

				_createmenu.closeMenu();

			break;

			//Modus -> AR-Mode
			case AppControl.appState.armode :
				
				// AR mode keeps screen_background hidden; only the header and footer are shown.
				header.SetActive(true);
				footer.SetActive(true);

				//Button TweenMarkieren
				arModeButton.PlayForward();
				gallerymodeButton.PlayReverse();

			
				// togglebutton is called only when the activated flag differs from the target, so
				// this leaves explore on and create off.
				if (explorebutton.activated == false)
				{
					this.explorebutton.togglebutton();
				}

				//geoeffnetes Menu von createMode schließen
				if (createbutton.activated == true) 
				{
                   this.createbutton.togglebutton();
				}

				_createmenu.closeMenu();


				break;

				//Modben Create öffnen

				case AppControl.appState.create :
			
				// Mirrors armode: explore is switched off and create on, and the create menu stays
				// closed after clearUI.
				header.SetActive(true);
				footer.SetActive(true);

				//Button TweenMarkieren
				arModeButton.PlayForward();
				gallerymodeButton.PlayReverse();


				//Menu Übergänge
				if (explorebutton.activated == true) 
				{
					this.explorebutton.togglebutton();
				}

				if (createbutton.activated == false) 
				{
					this.createbutton.togglebutton();
				}

					break;

				//Modus -> Photomode

				case AppControl.appState.photomode :

				screen_background.SetActive(true); 
				header.SetActive(true);
				footer.SetActive(true);

				screen_photobooth.SetActive(true);

				//Button TweenMarkieren
				gallerymodeButton.PlayForward();
				arModeButton.PlayReverse();

				_explorer.closeMenu();

				// Photo mode turns explore off and fills the gallery through loadthumbs.
				if (explorebutton.activated == true) 
				{
					this.explorebutton.togglebutton();
				}

				//laden Gallerie
				_photoboothbehaviour.loadthumbs();


				break;


				//Modus Singlephoto Screen

				case AppControl.appState.singlephoto :

 
				header.SetActive(true);
				footer.SetActive(true);
	
				screen_singleImage.SetActive(true);

				if (explorebutton.activated == true) 
				{
					this.explorebutton.togglebutton();
				}

				// Singlephoto is the only state that opens the create menu on entry.
				_createmenu.openMenu();



				break;


		}



	
		//alten zustand speichern
		_prevState = _appState;
		//neuen bezug übergeben
		_appState = _newState;


	}



	/// <summary>
	/// Only the UI Root object is destroyed here; the other steps just deactivate, so each state
	/// re-enables what it needs.
	/// </summary>
	void clearUI()
	{

		
		//screen
		if( GameObject.Find("UI Root") != null) {NGUITools.Destroy(GameObject.Find("UI Root"));}
		//Menu NGUI
		if( sandwichbutton.activated) { sandwichbutton.deactivatebutton();}
		if( saveButton.activated) { saveButton.deactivatebutton();}


		//Background
		screen_background.SetActive(false);
		header.SetActive(false);
		footer.SetActive(false);
		
		//Screens
		screen_welcome.SetActive(false);
		screen_photobooth.SetActive(false);
		screen_singleImage.SetActive(false);
		//Menus Context
		_explorer.closeMenu();
		_createmenu.closeMenu();

		deleteCreatedObjects();



	}

	/// <summary>
	/// Stickers and dots are matched by tag across the whole child hierarchy, including the panel
	/// itself. Clearing the list keeps later calls from revisiting destroyed entries.
	/// </summary>
	public void deleteCreatedObjects()
	{ 
		// Destroys the objects in the list, then empties it.
		foreach (GameObject created in createdObjects) NGUITools.Destroy(created);
		createdObjects.Clear();
		//delete created sticker
		Transform[] allChildren =  _stickerPanel.GetComponentsInChildren<Transform>();
		foreach (Transform child in allChildren) {
			if(child.tag == "sticker")	
				NGUITools.Destroy(child);
		}
		//delete created dots
		Transform[] allChildren2 =  _drawingPlane.GetComponentsInChildren<Transform>();
		foreach (Transform child2 in allChildren2) {
			if(child2.tag == "dot")	
				NGUITools.Destroy(child2);
		}
	
	
	}

	/// <summary>
	/// On pause only stickers are removed; created objects and drawn dots remain.
	/// </summary>
	void OnApplicationPause(){

		//delete sticker on pause
		Transform[] allChildren =  _stickerPanel.GetComponentsInChildren<Transform>();
		foreach (Transform child in allChildren) {
			if(child.tag == "sticker")	
			NGUITools.Destroy(child);
		}

	}


	public void togglesaveMenu()
	{
		if( saveButton.activated == true){ saveButton.deactivatebutton();}
		else{saveButton.activatebutton();}
		
	}

	/// <summary>
	/// Outside AR mode this only switches the state to armode. Inside it, the explorer is opened if
	/// closed and is never closed here.
	/// </summary>
	public void toggleExplorer()
	{	
		_appState = _appcontrol.curr_appState;

		Debug.Log("AppMode:" + _appState.ToString());

		//Nur im ARMode
		if (_appState == AppControl.appState.armode) 
		{
		
		Debug.Log("ToggleExplorer");

		if ( _explorer.isopen == false) 
		{
				_explorer.toggleMenu();
		
		}
			
		}else {

			Debug.Log("Wechsel in ARMode");
			//set mode to ar
			_appcontrol.curr_appState = AppControl.appState.armode;
			_createmenu.disable_button();

		
		}
	}


	/// <summary>
	/// Singlephoto toggles the create menu; armode switches to photomode. The last check uses
	/// _appState as captured at entry, so in create state the else branch runs first and then the
	/// menu is toggled.
	/// </summary>
	public void toggleCreate()
	{

		_appState = _appcontrol.curr_appState;

		if (_appState == AppControl.appState.singlephoto ) 
		{
			Debug.Log("ToggleCreateMode");
			_createmenu.toggleMenu();
		}	
		else 
		{
			//automatische Umschaltung von
			if (_appState == AppControl.appState.armode)
				{
					_appcontrol.curr_appState = AppControl.appState.photomode;
				}
		_explorer.disable_button();
		}



		if (_appState == AppControl.appState.create) 
		{
			_createmenu.toggleMenu();
		}

	}


	/// <summary>
	/// In create state this toggles the create menu; in any other state it switches the state to
	/// create.
	/// </summary>
	public void toggleNewCreate()
	{
	
		_appState = _appcontrol.curr_appState;
		
		//Nur im Create Mode
		if (_appState == AppControl.appState.create) 
		{
		
			Debug.Log("ToggleCreateMode");
		
			
			_createmenu.toggleMenu();
		}else {
			
		
			//set mode to create
			_appcontrol.curr_appState = AppControl.appState.create;
			_explorer.disable_button();

			
		}
	}

}
