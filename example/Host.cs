// The host's part, which Unity and the app's scene would do: builds in code the objects that the scene
// holds, with their components and wired fields, activates them as a scene load does, then runs frames
// and reads commands from standard input, one a line, each followed by a frame (README lists them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Vuforia;

/// <summary>What the scene wires to a button: the method (without parameters) that its target gets on a tap, a press and a release.</summary>
public class Wire : MonoBehaviour
{
	/// <summary>
	/// Object whose components receive the wired calls; Command calls the method on the first of
	/// its components, in the order they were added, that has a parameterless method of that name.
	/// </summary>
	public GameObject target;
	/// <summary>
	/// Method names for the three gestures; a null name leaves that gesture unwired, and Command
	/// then prints "no active NAME to GESTURE" instead of calling anything.
	/// </summary>
	public string tap, press, release;
}

public static class Host
{
	/// <summary>
	/// Last position given for each touch slot, keyed by the index of its phase word in the command
	/// (1, 4, 7, ...), not by a finger id. It is kept between commands, so deltaPosition is the
	/// move since the previous touch command at that slot.
	/// </summary>
	static Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();

	/// <summary>
	/// Builds the scene with the given data directory, then runs one command per input line until
	/// input ends or Application.quit turns true.
	/// </summary>
	public static void Main(string[] args)
	{
		// Exactly one argument, the data directory, is accepted; anything else prints the usage
		// and returns without building the scene.
		if (args.Length != 1)
		{
			Console.WriteLine("usage: dotnet run --project example -- DATA_DIR < COMMANDS");
			return;
		}
		Load(args[0]);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// Parents the new object before setting its activity, so Engine.Sync judges it by its parent's
	/// state: under the still inactive root nothing wakes yet, and an inactive object keeps its
	/// whole subtree asleep.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Makes an active child with a Wire; a null target wires the button to itself, so its own
	/// components receive the calls.
	/// </summary>
	static GameObject Button(string name, GameObject parent, GameObject target, string tap, string press = null, string release = null)
	{
		GameObject g = Make(name, parent);
		Wire w = g.AddComponent<Wire>();
		w.target = target ?? g;
		w.tap = tap;
		w.press = press;
		w.release = release;
		return g;
	}

	/// <summary>
	/// The tweener goes on a new active child, so Print shows its tween factor on that child's own
	/// line.
	/// </summary>
	static T Tween<T>(string name, GameObject parent) where T : UITweener
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>Builds the scene under an inactive root, activates it and runs the first frame.</summary>
	public static GameObject Load(string dataDir)
	{
		// Creates the folder when missing and sets it as persistentDataPath before any component
		// wakes, so every component sees this path from its Awake on.
		Directory.CreateDirectory(dataDir);
		Application.persistentDataPath = dataDir;
		// The root stays inactive while everything is built: AddComponent on a live object sends
		// Awake and OnEnable at once, which would run before the fields below are wired.
		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		// Prefabs sit under an inactive holder, so they never get Start or Update themselves;
		// Instantiate copies them with their own activeSelf and no parent, so the copies do run.
		GameObject prefabs = Make("Prefabs", root, false);
		GameObject app = Make("AppController", root);

		GameObject guiCam = Make("GUICamera", root);
		// This Camera is the one the drawing plane later gets as UICam.
		guiCam.tag = "MainCamera";
		guiCam.transform.position = new Vector3(0f, 0f, -10f);
		Camera uiCam = guiCam.AddComponent<Camera>();
		// The VR camera, the AR camera and its init screen start inactive, so their components do
		// not wake with the scene; AppControl gets the two cameras as arCam and vrCam.
		GameObject vrCam = Make("Camera", root, false);
		vrCam.AddComponent<Camera>();
		GameObject initScreen = Make("VuforiaInitScreen", root, false);
		GameObject arCam = Make("ARCamera", root, false);
		arCam.AddComponent<VuforiaBehaviour>();
		arCam.AddComponent<ARCamInitializationHandler>().InitScreen = initScreen;
		arCam.AddComponent<DirSwap>();
		arCam.AddComponent<arfocus>();

		// AR targets and the experiences shown on them
		GameObject targets = Make("ARTargets", root, false);
		targets.AddComponent<trackableManagerBehaviour>();
		GameObject target = Make("ImageTarget", targets);
		target.AddComponent<TrackableBehaviour>();
		target.AddComponent<trackBehaviour>();
		target.AddComponent<MeshRenderer>();
		GameObject experiences = Make("Experiences", targets);
		target.AddComponent<targetswitcher>().experiences = experiences.transform;
		GameObject talk = Make("TalkExperience", experiences, false);
		// The talker's position is set to (1, 0, 0); positions are kept in world space, so moving
		// its parent later would not carry it along.
		Make("Talker", talk).AddComponent<talkBehaviour>().transform.position = new Vector3(1f, 0f, 0f);
		Make("Rotor", talk).AddComponent<rotate>().speed = 90f;
		GameObject xoExperience = Make("XOExperience", experiences, false);
		GameObject xo = Make("XO", prefabs);
		xo.tag = "xo";
		xospawnercomponent spawner = xoExperience.AddComponent<xospawnercomponent>();
		spawner.xoPrefab = xo;
		spawner.spawnrepeat = 1f;
		spawner.deathtime = 2.5f;
		experiencebehaviour experience = experiences.AddComponent<experiencebehaviour>();
		// The order matters: the explore menu's Choice0 and Choice1 get myexperience 0 and 1, the
		// positions of talk and xoExperience in this array.
		experience.experience = new[] { talk, xoExperience };

		// Prefabs
		GameObject sticker = Make("Sticker", prefabs);
		sticker.tag = "sticker";
		sticker.AddComponent<UITexture>();
		Make("Sticker", sticker);
		// The frame button has no tap, only press and release, and sends them to the sticker root
		// rather than to itself.
		GameObject rahmen = Button("Rahmen", sticker, sticker, null, "openRahmen", "closeRahmen");
		rahmen.AddComponent<TweenAlpha>();
		Button("StickerDelete", sticker, sticker, "deletemySticker");
		// The sticker root has a Wire of its own, so pressing and releasing the sticker itself
		// reaches onPressStart and onPressEnd.
		Wire stickerWire = sticker.AddComponent<Wire>();
		stickerWire.target = sticker;
		stickerWire.press = "onPressStart";
		stickerWire.release = "onPressEnd";
		// These fields point into the prefab; Instantiate repoints references that lie inside the
		// copied tree, so each copy's fields name its own sticker and frame.
		deleteSticker stickerLogic = sticker.AddComponent<deleteSticker>();
		stickerLogic.mySticker = sticker;
		stickerLogic.myRahmen = rahmen;
		GameObject backgroundPrefab = Make("Background", prefabs);
		backgroundPrefab.AddComponent<UITexture>();
		backgroundPrefab.AddComponent<backgroundprefabbehaviour>();
		GameObject framePrefab = Make("Frame", prefabs);
		framePrefab.AddComponent<UITexture>();
		framePrefab.AddComponent<frameprefabbehaviour>();
		GameObject dot = Make("Dot", prefabs);
		dot.tag = "dot";
		dot.AddComponent<TrailRenderer>();
		dot.AddComponent<erasedot>();
		// A gallery tile wired to itself: a tap calls openPicture, and a press and a release call
		// startlongpress and endlongpress.
		GameObject tile = Button("Tile", prefabs, null, "openPicture", "startlongpress", "endlongpress");
		Make("Thumb", tile).AddComponent<UITexture>();
		// The delete button is a child wired to the tile and is hidden right after; copies start
		// with it hidden too, because Instantiate copies activeSelf.
		tile.AddComponent<gallerypicturebehaviour>().deletebutton = Button("TileDelete", tile, tile, "deleteThisImage");
		tile.GetComponent<gallerypicturebehaviour>().deletebutton.SetActive(false);

		// The 2D interface
		GameObject ui = Make("2DPanel", root);
		GameObject background = Make("ScreenBackground", ui);
		GameObject header = Make("Header", ui);
		GameObject footer = Make("Footer", ui);
		GameObject welcome = Make("Welcome", ui);
		Button("WelcomeClose", welcome, app, "closewelcomescreen");
		GameObject fontHolder = Make("Font", ui);
		fontHolder.AddComponent<UIFont>().dynamicFont = new Font { name = "AppFont" };
		Make("Title", welcome).AddComponent<GUISetFontStyle>()._font = fontHolder.GetComponent<UIFont>();
		GameObject photobooth = Make("Photobooth", ui);
		GameObject table = Make("GalleryTable", photobooth);
		table.AddComponent<UITable>();
		GameObject single = Make("SingleImage", ui);
		UITexture singleImage = Make("Picture", single).AddComponent<UITexture>();
		Button("DeletePicture", single, app, "deletepicture");
		GameObject loading = Make("LoadingScreen", ui);
		UITweener savedInfo = Tween<TweenAlpha>("SavedInfo", ui);
		// Starts inactive; AppControl gets it as cantAccessScreen, and its close button calls
		// deactivateAccessScreen on the AppController.
		GameObject cantAccess = Make("CantAccess", ui, false);
		Button("CantAccessClose", cantAccess, app, "deactivateAccessScreen");
		// Each hint is wired to itself for destroyme and then hidden; AppControl gets them as
		// firstexplorepanel and firstcreatepanel.
		GameObject exploreHint = Button("ExploreHint", ui, null, "destroyme");
		exploreHint.AddComponent<destroyfirstscreen>();
		exploreHint.SetActive(false);
		GameObject createHint = Button("CreateHint", ui, null, "destroyme");
		createHint.AddComponent<destroyfirstscreen>();
		createHint.SetActive(false);

		// Explore menu: the experience choices
		GameObject explore = Make("ExploreMenu", ui);
		explore.AddComponent<TweenScale>();
		exploremenubehaviour explorer = explore.AddComponent<exploremenubehaviour>();
		Button("ExploreClose", explore, explore, "closeMenu");
		// Two icons are registered with experiencebehaviour; the loop below makes one Choice
		// button per experience, in the same order.
		experience.experiencebutton = new[] { Make("ExperienceIcon0", explore), Make("ExperienceIcon1", explore) };
		for (int i = 0; i < 2; i++)
		{
			startExperienceButton choice = Button("Choice" + i, explore, null, "ButtonShot").AddComponent<startExperienceButton>();
			choice._experience = experience;
			choice.myexperience = i;
		}

		// Create menu: tool buttons and their panels
		GameObject create = Make("CreateMenu", ui);
		create.AddComponent<TweenScale>();
		createmenubehaviour createMenu = create.AddComponent<createmenubehaviour>();
		GameObject scroll = Make("ScrollView", create);
		scroll.AddComponent<UIScrollView>();
		createMenu.mScrollView = scroll;
		createMenu.obermenu = Make("TopMenu", create);
		createMenu.bildergrid = Make("PictureGrid", scroll);
		createMenu.charactergrid = Make("CharacterGrid", scroll);
		// The panels are made in this order, and the index ties each tool button, each panel field
		// below and the first three Add buttons to the same tool.
		string[] tools = { "Stickers", "Frames", "Backgrounds", "OwnText", "Words", "Drawing" };
		GameObject[] panels = tools.Select(t => Make(t, scroll)).ToArray();
		createMenu.stickerpanel = panels[0];
		createMenu.rahmenpanel = panels[1];
		createMenu.hintergruendepanel = panels[2];
		createMenu.eigenertextpanel = panels[3];
		createMenu.wordspanel = panels[4];
		createMenu.zeichnenpanel = panels[5];
		for (int i = 0; i < tools.Length; i++)
		{
			GameObject tool = Button(tools[i] + "Tool", createMenu.obermenu, null, "ButtonPressed");
			UITweener mark = tool.AddComponent<TweenAlpha>();
			toolpanelbehaviour toolLogic = tool.AddComponent<toolpanelbehaviour>();
			toolLogic.mStartThisPanel = panels[i];
			toolLogic._createmenu = createMenu;
			// Only the Stickers tool's mark is given to the create menu as activatedTweener.
			if (i == 0) createMenu.activatedTweener = mark;
		}

		// The sticker panel over the camera picture, with the drawing plane
		GameObject stickerPanel = Make("StickerPanel", ui, false);
		Make("AllBackgrounds", stickerPanel);
		Make("AllFrames", stickerPanel);
		Make("AllStickers", stickerPanel);
		GameObject drawingPlane = Make("DrawingPlane", stickerPanel);
		drawingPlane.AddComponent<UIPanel>();
		OnScreenDrawing drawing = drawingPlane.AddComponent<OnScreenDrawing>();
		drawing.trailPrefab = dot;
		drawing.UICam = uiCam;
		GameObject[] adders = { sticker, framePrefab, backgroundPrefab };
		for (int i = 0; i < 3; i++)
		{
			// TrimEnd drops the trailing s, giving AddSticker, AddFrame and AddBackground; exactly
			// one of the three flags is true, matching the prefab in adders at the same index.
			startsticker adder = Button("Add" + tools[i].TrimEnd('s'), panels[i], null, "ButtonShot").AddComponent<startsticker>();
			adder.mySticker = adders[i];
			adder.sticker = i == 0;
			adder.frame = i == 1;
			adder.background = i == 2;
		}
		// The draw button sets drawingoreraser to true; the eraser button keeps the default false.
		Button("DrawButton", panels[5], null, "ButtonShot").AddComponent<drawingbutton>().drawingoreraser = true;
		Button("EraserButton", panels[5], null, "ButtonShot").AddComponent<drawingbutton>();
		Color[] colors = { new Color(1f, 0f, 0f), new Color(0f, 0f, 1f) };
		for (int i = 0; i < 2; i++)
		{
			GameObject color = Button(i == 0 ? "ColorRed" : "ColorBlue", panels[5], null, "changedColor");
			color.AddComponent<UISprite>().color = colors[i];
			color.AddComponent<farbwahl>();
		}

		// Header: sandwich menu and save menu, each behaviour on its button
		GameObject sandwich = Button("SandwichButton", header, null, "iwasclicked");
		GUIButtonLogic sandwichButton = sandwich.AddComponent<GUIButtonLogic>();
		// The save button sends togglesaveMenu to the 2DPanel, where menubehaviour is added
		// further down.
		GameObject save = Button("SaveButton", header, ui, "togglesaveMenu");
		GUIButtonLogic saveButton = save.AddComponent<GUIButtonLogic>();
		Tween<TweenAlpha>("SandwichBackground", sandwich);
		GameObject info = Make("InfoPanel", ui);
		GameObject infoButton = Button("InfoButton", sandwich, null, "iwasclicked");
		infoButton.AddComponent<TweenScale>();
		infoButton.AddComponent<activatemypanel>().myPanel = info;
		Button("WebsiteButton", sandwich, app, "goToWebsite").AddComponent<TweenScale>();
		GameObject home = Button("HomeButton", sandwich, null, "ButtonShot");
		home.AddComponent<TweenScale>();
		home.AddComponent<changeStateBehaviour>().changeToState = AppControl.appState.welcome;
		sandwich.AddComponent<sandwichmenubehaviour>()._saveButton = saveButton;
		Button("InfoClose", info, null, "iwasclicked").AddComponent<closebuttontextbehaviour>().myPanel = info;
		Tween<TweenAlpha>("SaveBackground", save);
		Button("SavePicture", save, app, "vrpicturesave").AddComponent<TweenScale>();
		Button("SaveToAlbum", save, app, "takepicturetoroll").AddComponent<TweenScale>();
		savemenubehaviour saveMenu = save.AddComponent<savemenubehaviour>();
		saveMenu._sandwichButton = sandwichButton;

		// Footer: the tabs and the tool buttons
		GameObject exploreTab = Button("ExploreButton", footer, null, "ButtonShot");
		exploreTab.AddComponent<explorebutton>();
		UITweener arModeMark = exploreTab.AddComponent<TweenAlpha>();
		GameObject createTab = Button("CreateButton", footer, null, "ButtonShot");
		createTab.AddComponent<createbutton>();
		// The gallery tab calls toggleCreate on the 2DPanel; its TweenAlpha becomes
		// menubehaviour's gallery mode mark.
		UITweener galleryMark = Button("GalleryButton", footer, ui, "toggleCreate").AddComponent<TweenAlpha>();
		Button("CameraButton", footer, app, "cameraButton");
		GameObject switchCam = Button("SwitchCamButton", footer, null, "ButtonShot");
		switchCam.AddComponent<toggleCamButtonBehaviour>();
		Button("TorchButton", footer, null, "togglelight").AddComponent<torchlighttoggle>();
		Button("ScreenshotButton", footer, null, "ButtonShot").AddComponent<screenshotbutton>();
		Button("ScreenshotPNG", footer, null, "takeScreenshot").AddComponent<screenshotbehaviour>();
		// Command calls the method directly, so updateTrackables runs on ARTargets' component even
		// while ARTargets is still inactive and asleep.
		Button("UpdateTargets", footer, targets, "updateTrackables");
		GameObject deleteButton = Button("DeleteButton", footer, null, "ButtonShot");

		// menubehaviour after the menus' behaviours, so they have started when it clears the UI
		menubehaviour menu = ui.AddComponent<menubehaviour>();
		deleteButton.AddComponent<deletebuttonbehaviour>()._menu = menu;
		menu.screen_background = background;
		menu.header = header;
		menu.footer = footer;
		menu.screen_welcome = welcome;
		menu.screen_photobooth = photobooth;
		menu.screen_singleImage = single;
		// The tabs get their GUIButtonLogic only here, after explorebutton and createbutton, and
		// that component order decides which component a tapped method name reaches first.
		menu.explorebutton = exploreTab.AddComponent<GUIButtonLogic>();
		menu.createbutton = createTab.AddComponent<GUIButtonLogic>();
		menu.sandwichbutton = sandwichButton;
		menu.saveButton = saveButton;
		menu.savebuttonobject = save;
		menu.deletebuttonobject = deleteButton;
		menu.switchCambutton = switchCam;
		menu.arModeButton = arModeMark;
		menu.gallerymodeButton = galleryMark;
		menu._stickerPanel = stickerPanel;
		menu._drawingPlane = drawingPlane;
		menu._explorer = explorer;
		menu._createmenu = createMenu;

		// AppController: DataInputOutput, photoboothbehaviour, then AppControl last
		app.AddComponent<AudioSource>().clip = new AudioClip { name = "feedback" };
		app.AddComponent<CaptureAndSave>();
		DataInputOutput data = app.AddComponent<DataInputOutput>();
		photoboothbehaviour booth = app.AddComponent<photoboothbehaviour>();
		booth.thumbprefab = tile;
		booth.GalleryTable = table;
		// A single photoboothbehaviour is shared by DataInputOutput and menubehaviour.
		data._photoboothbehaviour = booth;
		menu._photoboothbehaviour = booth;
		AppControl control = app.AddComponent<AppControl>();
		// saveMenu can only get AppControl once it exists; since nothing has woken yet, every
		// wired field is in place before any Awake.
		saveMenu._control = control;
		control.arCam = arCam;
		control.vrCam = vrCam;
		// These four objects are made on the spot, directly under the root; the two colliders
		// start inactive.
		control.backgroundcam = Make("BackgroundCamera", root);
		control.backgroundpanel = Make("BackgroundPanel", root);
		control.arTargets = targets;
		control.vrButton = save;
		control.arCollider = Make("ARCollider", root, false);
		control.vrCollider = Make("VRCollider", root, false);
		control.GUICam = guiCam;
		control.StickerPanel = stickerPanel;
		control._experiences = experience;
		control.singleimage = singleImage;
		control.gesichertInfo = savedInfo;
		control.firstexplorepanel = exploreHint;
		control.firstcreatepanel = createHint;
		control.cantAccessScreen = cantAccess;
		control.startARCamscreen = loading;

		// Activating the root gives each component of each active object Awake, then OnEnable,
		// before the next component, parents before children; objects left inactive stay asleep.
		root.SetActive(true);
		// The first frame sends Start to every running component, then Update, in that same order.
		Engine.Frame();
		return root;
	}

	/// <summary>Runs one command, then a frame.</summary>
	public static void Command(string line)
	{
		// Words are split on spaces; a blank line returns before the frame, so it runs none.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "tap":
			case "press":
			case "release":
				// The wired method is null when no active object matches, the object has no Wire,
				// or that gesture is unwired.
				GameObject g = Nth(w);
				Wire wire = g == null ? null : g.GetComponent<Wire>();
				string method = wire == null ? null : w[0] == "tap" ? wire.tap : w[0] == "press" ? wire.press : wire.release;
				if (method == null) Console.WriteLine("no active " + w[1] + " to " + w[0]);
				else Engine.Call(wire.target.components.First(c => Engine.Method(c.GetType(), method) != null && Engine.Method(c.GetType(), method).GetParameters().Length == 0), method);
				break;
			case "hover":
				// OnMouseOver goes to every component of the object, not just the first.
				Nth(w).SendMessage("OnMouseOver");
				break;
			case "mouse":
				// "down" sets the down and held flags, "up" only the up flag, and any other word
				// only held; x and y are the third and fourth words.
				Input.mousePosition = new Vector3(F(w[2]), F(w[3]), 0f);
				Input.mouseDown[0] = w[1] == "down";
				Input.mouseHeld[0] = w[1] != "up";
				Input.mouseUp[0] = w[1] == "up";
				break;
			case "touch":
				List<Touch> touches = new List<Touch>();
				// Words after "touch" are read in threes (phase, x, y), and a trailing incomplete
				// group is ignored. After "touch began 0 0", "touch moved 10 20" gives
				// deltaPosition (10, 20).
				for (int i = 1; i + 2 < w.Length; i += 3)
				{
					// Phase names match regardless of case, so began and Began both work.
					Touch t = new Touch { phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[i], true), position = new Vector2(F(w[i + 1]), F(w[i + 2])) };
					t.deltaPosition = t.phase == TouchPhase.Began || !fingers.ContainsKey(i) ? new Vector2(0f, 0f) : t.position - fingers[i];
					fingers[i] = t.position;
					touches.Add(t);
				}
				Input.touches = touches.ToArray();
				// The mouse position follows the first touch.
				Input.mousePosition = touches[0].position;
				break;
			case "key":
				// Key names must match a KeyCode member exactly, including case.
				Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				break;
			case "track":
				// "found" gives TRACKED; any other third word gives NOT_FOUND.
				Nth(w).GetComponent<TrackableBehaviour>().OnTrackerUpdate(w[2] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				break;
			case "camera":
				// Loads the image file, resamples it bilinearly to the screen's width and height,
				// and makes it the screen's pixels.
				Texture2D shown = new Texture2D(2, 2);
				shown.LoadImage(File.ReadAllBytes(w[1]));
				TextureScale.Bilinear(shown, Screen.width, Screen.height);
				Screen.pixels = shown.GetPixels();
				break;
			case "pause":
				Engine.Pause(true);
				break;
			case "resume":
				Engine.Pause(false);
				break;
			case "wait":
				// Counting starts at one deltaTime for the frame that closes the command. Say
				// deltaTime is 0.1: for "wait 0.5" the loop runs at 0.1, 0.2, 0.3 and 0.4 and
				// stops at 0.5, so four frames plus the last one make five frames, or 0.5 seconds.
				for (float waited = Time.deltaTime; waited < F(w[1]) - 0.001f; waited += Time.deltaTime) Engine.Frame();
				break;
			case "screen":
				// Only objects without a parent start a tree; Print follows their children.
				foreach (GameObject top in Engine.objects.Where(o => o.transform.parent == null).ToArray()) Print(top, "");
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		// Every non-blank command ends with a frame, so Update sees the input set above before the
		// frame clears it at its end.
		Engine.Frame();
	}

	/// <summary>
	/// Uses the invariant culture, so a dot is the decimal separator whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>The N-th (from 1) active object of the command's name.</summary>
	static GameObject Nth(string[] w)
	{
		// The count is the third word, or 1 when it is absent; for track the third word is found
		// or lost, so track always takes the first match.
		int n = w.Length > 2 && w[0] != "track" ? int.Parse(w[2]) : 1;
		// Matches go by exact name among active objects, in creation order; null comes back when
		// there are fewer than n. An Instantiate copy carries "(Clone)" in the name of its root
		// only, so its children keep their prefab names.
		return Engine.objects.Where(o => o.name == w[1] && o.activeInHierarchy).Skip(n - 1).FirstOrDefault();
	}

	static void Print(GameObject g, string indent)
	{
		// An inactive object is left out together with its subtree. Each line adds tween factors,
		// texture sizes, widget depths, a scale x other than 1, a z turn other than 0 and trail
		// colours, and each level of children is indented two more spaces.
		if (!g.activeInHierarchy) return;
		string line = indent + g.name;
		foreach (UITweener t in g.components.OfType<UITweener>()) line += " tween " + t.tweenFactor.ToString("0.00");
		foreach (UITexture t in g.components.OfType<UITexture>().Where(t => t.mainTexture != null)) line += " texture " + t.mainTexture.width + "x" + t.mainTexture.height;
		foreach (UIWidget t in g.components.OfType<UIWidget>()) line += " depth " + t.depth;
		if (g.transform.localScale.x != 1f) line += " scale " + g.transform.localScale.x.ToString("0.00");
		if (g.transform.eulerAngles.z != 0f) line += " turn " + g.transform.eulerAngles.z.ToString("0.00");
		foreach (TrailRenderer t in g.components.OfType<TrailRenderer>()) line += " colour " + t.material.color;
		Console.WriteLine(line);
		foreach (Transform child in g.transform.children) Print(child.gameObject, indent + "  ");
	}
}
