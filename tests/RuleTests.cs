/*
 * Checks the single rules the tasks depend on: slot numbering, the angle helper, how a saved state
 * resumes, when the save menu may open and how escape behaves.
 */
using System.IO;
using UnityEngine;
using Xunit;
using State = AppControl.appState;

/// <summary>The rules and branches that the app's tasks rest on.</summary>
public class RuleTests : AppTest
{
	[Fact]
	public void NextSlot_FollowsTheHighestNumberInAnyListingOrder()
	{
		ToArmode();
		// With no pictures yet, the free slot starts at 50000.
		Assert.Equal(50000, Find("AppController").GetComponent<DataInputOutput>().freefileslotnumber);
		// Slots 50000 to 50003 are written out of order. After a relaunch, two photos take 50004
		// and 50005, so the next slot follows the highest number whatever the listing order.
		foreach (string n in new[] { "50002", "50000", "50003", "50001" })
		{
			File.WriteAllText(Path.Combine(dir, "renmeto", "picture_" + n + ".jpg"), "");
			File.WriteAllText(Path.Combine(dir, "thumbs", "thpicture_" + n + ".jpg"), "");
		}
		Launch();
		Run("tap CameraButton", "wait 0.5", "tap CameraButton", "wait 0.5");
		Assert.Equal(new[] { "picture_50000.jpg", "picture_50001.jpg", "picture_50002.jpg", "picture_50003.jpg", "picture_50004.jpg", "picture_50005.jpg" }, Files("renmeto"));
	}

	[Fact]
	public void AngleBetweenPoints_CountsCounterClockwiseInBothHalves()
	{
		// (1,1) to (0,2) points up and left at 135 degrees. (1,1) to (2,0) is -45 degrees, counted
		// as 315.
		Assert.Equal(135f, deleteSticker.angleBetweenPoints(new Vector2(1f, 1f), new Vector2(0f, 2f)), 3);
		Assert.Equal(315f, deleteSticker.angleBetweenPoints(new Vector2(1f, 1f), new Vector2(2f, 0f)), 3);
	}

	[Fact]
	public void SavedSinglephoto_ResumesAsPhotomode()
	{
		ToArmode();
		// A saved singlephoto state resumes as photomode with the Photobooth shown.
		File.WriteAllText(Path.Combine(dir, "localinfo.xml"), File.ReadAllText(Path.Combine(dir, "localinfo.xml")).Replace(">armode<", ">singlephoto<"));
		Launch();
		Assert.Equal(State.photomode, App.curr_appState);
		Assert.True(Shown("Photobooth"));
	}

	[Fact]
	public void SaveMenu_StaysShutInPhotomodeAndOpensInCreate()
	{
		ToArmode();
		// In photomode SaveButton leaves the save menu shut, and in create it opens it.
		Run("tap GalleryButton", "tap SaveButton", "wait 0.5");
		Assert.Equal(0f, Tween("SavePicture"));
		Run("tap SaveButton", "tap CreateButton", "tap SaveButton", "wait 0.5");
		Assert.Equal(1f, Tween("SavePicture"));
	}

	[Fact]
	public void Escape_ReturnsToWelcomeAndQuitsFromThere()
	{
		ToArmode();
		// The first escape goes back to welcome without quitting, and a second escape from welcome
		// quits.
		Run("key Escape");
		Assert.Equal(State.welcome, App.curr_appState);
		Assert.False(Application.quit);
		Run("key Escape");
		Assert.True(Application.quit);
	}
}
