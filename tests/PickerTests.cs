/*
 * Checks the level picker and car selection scenes: locking from the levels preference, the stats
 * shown for a tapped level, how the thumbnail strip scrolls, and the car screen's layout and spin.
 */
using UnityEngine;
using Xunit;

public class PickerTests : GameTest
{
	[Fact]
	public void FreshInstallPlaysTheFirstLevelAndLocksTheRest ()
	{
		Run ("load 1", "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		// With one level unlocked, 19 of the 20 are locked.
		Assert.Equal (19, Drawn ("texture lock"));
		Run ("click 150 80", "click 730 175", "frames 1");
		Assert.Equal (1, Drawn ("texture Dialogs/Dialog_Level_Locked"));
		Run ("click 330 140", "frames 1");
		Assert.Equal (0, Drawn ("texture Dialogs/Dialog_Level_Locked"));
		Run ("click 55 80", "click 730 175");
		// Playing level one stores 4, the scene the level tests load, and opens scene 2, car
		// selection.
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void TappedLevelShowsItsStatsAndBackGoesToTheMenu ()
	{
		// Stats for the second thumbnail come from keys ending in 1, so these keys count from
		// zero.
		Run ("pref levels 3", "pref time_level1 42", "pref cash_level1 900", "pref level_star1 2", "load 1", "click 150 80", "frames 1");
		Assert.Equal (1, Drawn ("texture Level Selection/Levels/02 at (105, 353"));
		Assert.Equal (1, Drawn ("texture Level Selection/Screens/2 "));
		Assert.Equal (1, Drawn ("label 42 Sec"));
		Assert.Equal (1, Drawn ("label 900 "));
		Assert.Equal (2, Drawn ("texture Level Selection/smallstar"));
		Run ("click 60 175");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void StripFollowsADragWithinItsBoundsAndTheNextTapHitsTheMovedThumbnails ()
	{
		Run ("load 1", "drag 100 80 400 80");
		// A rightward drag of 300 is clamped, so the first thumbnail stays at x 10.
		Assert.Equal (1, Drawn ("texture Level Selection/Levels/1 at (10, 353"));
		// A release over a thumbnail after a sideways drag is no tap.
		Assert.Equal (1, Drawn ("texture Level Selection/Screens/1 "));
		Run ("drag 700 80 400 80");
		Assert.Equal (1, Drawn ("texture Level Selection/Levels/1 at (-290, 353"));
		Run ("click 100 80");
		// Thumbnails sit 95 apart from x 10, so after the scroll the fifth is at 390 - 300 = 90,
		// under the click at 100.
		Assert.Equal (1, Drawn ("texture Level Selection/Levels/05 at (90, 353"));
		// A release after a drag of 2 or more upwards is no tap.
		Run ("drag 290 80 290 100");
		Assert.Equal (1, Drawn ("texture Level Selection/Levels/05 at (90, 353"));
	}

	[Fact]
	public void CarSelectionFillsTheScreenAndTurnsTheCarADegreeAFrame ()
	{
		Run ("load 2", "frames 3");
		Assert.Equal (new Rect (-400, -240, 800, 480), Get<GUITexture> ("Background").pixelInset);
		// Three frames at one degree each give 3; the background's inset centres an 800 by 480
		// image.
		Assert.Equal (3f, Get<Transform> ("Car").localRotation.eulerAngles.y);
	}
}
