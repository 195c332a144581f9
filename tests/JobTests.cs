/*
 * Walks each user task end to end on the shared AppTest harness. Launch() starts the app over the
 * data folder in dir, and Run() feeds scripted taps, waits, touches, mouse and tracking events.
 * The assertions then read what is shown, menu tween positions, the app state and the files
 * written under dir and album. Tests that need a starting point call ToArmode or ToCreate first,
 * so each one begins from a known state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;
using State = AppControl.appState;

/// <summary>What the user does with the app, one test each, driven through the example's commands.</summary>
public class JobTests : AppTest
{
	[Fact]
	public void Launch_ShowsTheWelcomeOnceThenResumesTheSavedState()
	{
		// On a first launch only the welcome screen is up. localinfo.xml is already written with
		// firststart false and lastState welcome.
		Launch();
		Assert.True(Shown("Welcome"));
		Assert.False(Shown("VuforiaInitScreen"));
		string info = File.ReadAllText(Path.Combine(dir, "localinfo.xml"));
		Assert.Contains("<firststart>false</firststart>", info);
		Assert.Contains("<lastState>welcome</lastState>", info);
		// Closing the welcome screen moves to armode, and relaunching resumes armode without
		// showing the welcome screen again.
		Run("tap WelcomeClose");
		Assert.Equal(State.armode, App.curr_appState);
		Assert.False(Shown("Welcome"));
		Launch();
		Assert.Equal(State.armode, App.curr_appState);
		Assert.False(Shown("Welcome"));
	}

	[Fact]
	public void Explore_StartsTheARCameraBehindTheLoadingScreen()
	{
		Launch();
		Run("tap WelcomeClose");
		Assert.True(Shown("LoadingScreen"));
		Assert.False(Shown("ARCamera"));
		Assert.True(Shown("ARTargets"));
		Assert.True(Shown("ExploreHint"));
		// The AR camera and its init screen come up after half a second. By 1.1 s both overlays
		// are gone and the camera runs with continuous autofocus.
		Run("wait 0.5");
		Assert.True(Shown("ARCamera"));
		Assert.True(Shown("VuforiaInitScreen"));
		Run("wait 0.6");
		Assert.False(Shown("LoadingScreen"));
		Assert.False(Shown("VuforiaInitScreen"));
		Assert.True(CameraDevice.Instance.started);
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
		Run("tap ExploreButton", "wait 0.5");
		// A tween value of 1 means the menu is fully open and 0 means it is shut, after a
		// half-second slide each way.
		Assert.Equal(1f, Tween("ExploreMenu"));
		Run("tap ExploreClose", "wait 0.5");
		Assert.Equal(0f, Tween("ExploreMenu"));
	}

	[Fact]
	public void Experiences_FollowTheChoiceAndTheTarget()
	{
		ToArmode();
		float turned = Find("Rotor").transform.eulerAngles.z;
		// In one second Talker settles at -90 degrees on y and Rotor turns a further 90 degrees on
		// z from where it started.
		Run("wait 1");
		Assert.Equal(-90f, Find("Talker").transform.eulerAngles.y, 2);
		Assert.Equal(turned + 90f, Find("Rotor").transform.eulerAngles.z, 0);
		Run("tap Choice1");
		Assert.True(Shown("XOExperience"));
		Assert.True(Shown("ExperienceIcon1"));
		Assert.False(Shown("TalkExperience"));
		// Once the target is found, Experiences is reparented under ImageTarget, the target's own
		// mesh is hidden and three xo objects exist after two seconds. The check a second later
		// shows the count does not grow.
		Run("track ImageTarget found", "wait 2");
		Assert.Same(Find("ImageTarget").transform, Find("Experiences").transform.parent);
		Assert.False(Find("ImageTarget").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("xo").Length);
		Run("wait 1");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("xo").Length);
		// Losing the target hides the experience and destroys every xo object.
		Run("track ImageTarget lost");
		Assert.False(Shown("XOExperience"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("xo"));
		Run("track ImageTarget found", "tap UpdateTargets");
		Assert.False(Shown("XOExperience"));
		// After a relaunch, going back to explore shows XOExperience again, so Choice1 outlives
		// the restart.
		Run("tap CreateButton");
		Launch();
		Run("tap ExploreButton", "wait 1.5");
		Assert.True(Shown("XOExperience"));
	}

	[Fact]
	public void CameraAndTorch_SwitchTheDevice()
	{
		ToArmode();
		// A front-camera switch must leave the camera started, and a second tap returns to the
		// default direction. The torch toggles on each tap.
		Run("tap SwitchCamButton");
		Assert.Equal(CameraDevice.CameraDirection.CAMERA_FRONT, CameraDevice.Instance.direction);
		Assert.True(CameraDevice.Instance.started);
		Run("tap SwitchCamButton");
		Assert.Equal(CameraDevice.CameraDirection.CAMERA_DEFAULT, CameraDevice.Instance.direction);
		Run("tap TorchButton");
		Assert.True(CameraDevice.Instance.torch);
		Run("tap TorchButton");
		Assert.False(CameraDevice.Instance.torch);
	}

	[Fact]
	public void Create_ShowsTheStickerPanelAndTogglesItsMenu()
	{
		ToCreate();
		Assert.Equal(State.create, App.curr_appState);
		Assert.True(Shown("ARCamera"));
		// In create the AR camera stays on but the AR targets are hidden.
		Assert.False(Shown("ARTargets"));
		Assert.True(Shown("StickerPanel"));
		Assert.True(Shown("CreateHint"));
		Run("tap CreateButton", "wait 0.5");
		Assert.Equal(1f, Tween("CreateMenu"));
		Run("tap GalleryButton", "wait 0.5");
		Assert.Equal(0f, Tween("CreateMenu"));
		Run("tap FramesTool");
		Assert.True(Shown("Frames"));
		Assert.False(Shown("Stickers"));
		// From create, explore then gallery ends in photomode.
		Run("tap ExploreButton", "tap GalleryButton");
		Assert.Equal(State.photomode, App.curr_appState);
	}

	[Fact]
	public void Stickers_AreAddedTransformedAndDeleted()
	{
		ToCreate();
		Run("tap AddSticker", "tap AddSticker", "tap BackgroundsTool", "tap AddBackground", "tap AddBackground", "tap FramesTool", "tap AddFrame", "tap AddFrame");
		// Stickers stack with rising depth (0 then 1). A second background or frame replaces the
		// first, leaving one background at 1100x1940, depth -2, and one frame at depth -1.
		Assert.Equal(new[] { 0, 1 }, Find("AllStickers").GetComponentsInChildren<deleteSticker>().Select(s => s.GetComponent<UIWidget>().depth));
		UIWidget background = Find("AllBackgrounds").GetComponentsInChildren<UIWidget>().Single();
		Assert.Equal(new[] { 1100, 1940, -2 }, new[] { background.width, background.height, background.depth });
		Assert.Equal(-1, Find("AllFrames").GetComponentsInChildren<UIWidget>().Single().depth);
		Run("press Sticker(Clone)", "wait 0.5");
		Assert.Equal(1f, Tween("Rahmen"));
		// A two-finger pinch and turn: both fingers move, then the second swings to (100,1300).
		// The asserts pin the resulting scale of 5 and the 90-degree turn of the inner Sticker.
		Run("touch began 100 100 began 300 300", "touch moved 100 100 moved 300 300", "touch moved 100 100 moved 100 1300");
		Transform sticker = Find("Sticker(Clone)").transform;
		Assert.Equal(5f, sticker.localScale.x);
		Assert.Equal(90f, sticker.Find("Sticker").eulerAngles.z, 1);
		Run("release Sticker(Clone)", "wait 0.5");
		Assert.Equal(0f, Tween("Rahmen"));
		Run("tap StickerDelete");
		Assert.Equal(1, Children("AllStickers"));
		// DeleteButton clears all three containers at once.
		Run("tap DeleteButton");
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Children("AllStickers"), Children("AllBackgrounds"), Children("AllFrames") });
	}

	[Fact]
	public void Drawing_MakesStrokesInTheChosenColourAndErases()
	{
		ToCreate();
		// A drag from (100,100) to (500,500) makes one stroke, while a press and release at one
		// point without dragging adds none.
		Run("tap DrawingTool", "tap DrawButton", "mouse down 100 100", "mouse drag 500 500", "mouse up 500 500", "mouse down 50 50", "mouse up 50 50");
		Assert.Equal(1, Children("DrawingPlane"));
		// Changing colour in the middle of a press must not leave a stroke behind.
		Run("mouse down 900 100", "tap ColorRed", "mouse up 900 100");
		Assert.Equal(1, Children("DrawingPlane"));
		Run("mouse down 600 600", "mouse drag 900 900", "mouse up 900 900");
		// The first stroke's green channel is 1 and the red stroke's is 0, so each stroke keeps
		// the colour chosen when it began.
		Assert.Equal(new[] { 1f, 0f }, Find("DrawingPlane").GetComponentsInChildren<TrailRenderer>().Select(t => t.material.color.g));
		// The eraser drag adds no stroke, and hovering the erased Dot removes one, leaving a
		// single stroke.
		Run("tap EraserButton", "mouse down 100 900", "mouse drag 500 1500", "mouse up 500 1500", "hover Dot(Clone)");
		Assert.Equal(1, Children("DrawingPlane"));
		Run("tap DrawButton", "tap StickersTool");
		Assert.False(OnScreenDrawing.isdrawing);
	}

	[Fact]
	public void Photo_SavesThePictureAndItsThumb()
	{
		ToArmode();
		Run("camera " + RedPicture());
		// The live texture count is compared after capture, so a photo must not leave extra
		// textures alive.
		int textures = Texture2D.live;
		Run("tap CameraButton");
		// The GUI camera is hidden for the capture and back after half a second.
		Assert.False(Shown("GUICamera"));
		Run("wait 0.5");
		Assert.True(Shown("GUICamera"));
		Assert.Equal(textures, Texture2D.live);
		Assert.Equal(1f, Tween("SavedInfo"));
		// The first picture takes slot 50000 at 1080x1920 and keeps the camera's red, and its
		// thumb is 256x256.
		Texture2D picture = Image(Path.Combine(dir, "renmeto", "picture_50000.jpg"));
		Assert.Equal(new[] { 1080, 1920 }, new[] { picture.width, picture.height });
		Assert.True(Red(picture));
		Texture2D thumb = Image(Path.Combine(dir, "thumbs", "thpicture_50000.jpg"));
		Assert.Equal(new[] { 256, 256 }, new[] { thumb.width, thumb.height });
	}

	[Fact]
	public void Gallery_OpensWigglesAndDeletesPictures()
	{
		ToArmode();
		Run("tap CameraButton", "wait 0.5", "tap CameraButton", "wait 0.5", "tap GalleryButton");
		// Gallery tiles arrive over time: one right away, both after 0.1 s.
		Assert.Equal(1, Children("GalleryTable"));
		Run("wait 0.1");
		Assert.Equal(2, Children("GalleryTable"));
		// A 1.2 s press sets every tile wiggling and shows the delete badge, and a plain tap ends
		// that mode.
		Run("press Tile(Clone)", "wait 1.2", "release Tile(Clone)");
		Assert.All(Find("GalleryTable").GetComponentsInChildren<gallerypicturebehaviour>(), t => Assert.True(t.wiggling));
		Assert.True(Shown("TileDelete"));
		Run("tap Tile(Clone)");
		Assert.False(Shown("TileDelete"));
		// Opening a tile enters singlephoto with the full 1920-high picture and the create menu
		// open.
		Run("tap Tile(Clone)", "wait 0.5");
		Assert.Equal(State.singlephoto, App.curr_appState);
		Assert.Equal(1920, Find("Picture").GetComponent<UITexture>().mainTexture.height);
		Assert.Equal(1f, Tween("CreateMenu"));
		// Deleting from the single view returns to photomode and removes one picture and its tile.
		Run("tap DeletePicture", "wait 0.1");
		Assert.Equal(State.photomode, App.curr_appState);
		Assert.Single(Files("renmeto"));
		Assert.Equal(1, Children("GalleryTable"));
		// TileDelete removes both the picture and its thumb.
		Run("press Tile(Clone)", "wait 1.2", "release Tile(Clone)", "tap TileDelete", "wait 0.1");
		Assert.Empty(Files("renmeto"));
		Assert.Empty(Files("thumbs"));
		Assert.Equal(0, Children("GalleryTable"));
	}

	[Fact]
	public void SaveEdited_StoresANewPictureOrHandsItToTheAlbum()
	{
		ToArmode();
		Run("tap CameraButton", "wait 0.5", "tap GalleryButton", "wait 0.1", "tap Tile(Clone)", "tap CameraButton", "wait 0.5");
		// Taking a photo while a single picture is open arms SaveButton and opens the save menu.
		Assert.True(Find("SaveButton").GetComponent<GUIButtonLogic>().activated);
		Assert.Equal(1f, Tween("SavePicture"));
		Run("tap SavePicture", "wait 0.5");
		// SavePicture writes the edit to the next slot, 50001, beside the original.
		Assert.Equal(new[] { "picture_50000.jpg", "picture_50001.jpg" }, Files("renmeto"));
		// SaveToAlbum writes to album only, as picture_0 at 1080x1920, and adds nothing to
		// renmeto.
		Run("tap SaveToAlbum", "wait 0.5");
		Assert.Equal(2, Files("renmeto").Length);
		Assert.Equal(new[] { 1080, 1920 }, new[] { Image(Path.Combine(album, "picture_0.jpg")).width, Image(Path.Combine(album, "picture_0.jpg")).height });
		// With the album folder gone, saving reports CantAccess, and the close button hides it.
		Directory.Delete(album, true);
		Run("tap SaveToAlbum", "wait 0.5");
		Assert.True(Shown("CantAccess"));
		Run("tap CantAccessClose");
		Assert.False(Shown("CantAccess"));
	}

	[Fact]
	public void Menus_OpenOneAtATime()
	{
		ToArmode();
		Run("tap SandwichButton", "wait 0.5");
		Assert.Equal(1f, Tween("InfoButton"));
		// Opening the save menu shuts the sandwich menu and clears its button's activated flag.
		// Reopening the sandwich menu shuts the save menu in turn.
		Run("tap SaveButton", "wait 0.5");
		Assert.Equal(1f, Tween("SavePicture"));
		Assert.Equal(0f, Tween("InfoButton"));
		Assert.False(Find("SandwichButton").GetComponent<GUIButtonLogic>().activated);
		Run("tap SandwichButton", "wait 0.5");
		Assert.Equal(1f, Tween("InfoButton"));
		Assert.Equal(0f, Tween("SavePicture"));
		Run("tap SandwichButton", "wait 0.5");
		Assert.Equal(0f, Tween("InfoButton"));
	}

	[Fact]
	public void Panels_OpenCloseAndSwitchState()
	{
		ToArmode();
		Assert.False(Shown("InfoPanel"));
		Run("tap SandwichButton", "tap InfoButton");
		Assert.True(Shown("InfoPanel"));
		Run("tap InfoClose", "tap ExploreHint");
		Assert.False(Shown("InfoPanel"));
		Assert.False(Shown("ExploreHint"));
		// Console output is captured only around the website tap and restored before the assert,
		// so the logged OpenURL call can be checked.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Run("tap WebsiteButton");
		Console.SetOut(console);
		Assert.Contains("OpenURL http://www.renmeto.example", output.ToString());
		Run("tap HomeButton");
		Assert.True(Shown("Welcome"));
	}

	[Fact]
	public void Screenshots_GoToTheAlbumAndTheDataFolder()
	{
		ToArmode();
		Run("camera " + RedPicture());
		// The screenshot tap must not leave extra textures alive.
		int textures = Texture2D.live;
		Run("tap ScreenshotButton");
		Assert.Equal(textures, Texture2D.live);
		Run("tap ScreenshotPNG");
		Texture2D shot = Image(Path.Combine(album, "picture_0.jpg"));
		// The album copy is 100x180 and red, while the data-folder PNG is 1080 wide.
		Assert.Equal(new[] { 100, 180 }, new[] { shot.width, shot.height });
		Assert.True(Red(shot));
		Assert.Equal(1080, Image(Path.Combine(dir, "mypicture.png")).width);
	}

	[Fact]
	public void Pause_RemovesStickersAndResumeSetsAutofocus()
	{
		ToCreate();
		Run("tap AddSticker");
		// Focus is set to normal first, so the check after resume shows that resume itself
		// restores continuous autofocus.
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
		Run("pause");
		Assert.Equal(0, Children("AllStickers"));
		Run("resume");
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
	}

	[Fact]
	public void Components_SetTheLabelFontAndTheBackgroundLayer()
	{
		Launch();
		// The title label takes its font from the Font object's dynamic font.
		Assert.Same(Find("Font").GetComponent<UIFont>().dynamicFont, Find("Title").GetComponent<UILabel>().trueTypeFont);
		Run("tap WelcomeClose", "tap CreateButton", "tap BackgroundsTool", "tap AddBackground");
		Assert.Equal(9, Find("Background(Clone)").layer);
	}

	[Fact]
	public void SaveScreenFromPhone_WritesTheNextPictureAndThumb()
	{
		Launch();
		DataInputOutput data = Find("AppController").GetComponent<DataInputOutput>();
		// A direct call with a 64x32 texture keeps the width of 64, writes a 256-wide thumb and
		// advances the free slot from 50000 to 50001.
		data.saveScreenfomPhone(new Texture2D(64, 32));
		Assert.Equal(64, Image(Path.Combine(dir, "renmeto", "picture_50000.jpg")).width);
		Assert.Equal(256, Image(Path.Combine(dir, "thumbs", "thpicture_50000.jpg")).width);
		Assert.Equal(50001, data.freefileslotnumber);
	}
}
