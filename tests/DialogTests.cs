/*
 * Drives the end-of-level and store dialogs directly, outside any scene script, and checks what
 * they draw, which events they raise and which sounds they play. Each dialog is built by hand. Its
 * OnGUI, and for the timed star reveal its Update, are hooked into the player loop through
 * DialogDriver. Host commands then advance frames or click screen points.
 */
using Xunit;

public class DialogTests : GameTest
{
	[Fact]
	public void CompletedLevelRevealsAStarEveryHalfSecondWithASoundForEachGained ()
	{
		Run ("load 4");
		GameOverDialog dialog = new GameOverDialog ();
		int sounds = 0;
		dialog.Audio_Star += () => sounds++;
		// Update must be wired as well as OnGUI because the stars are revealed from it; the tests
		// that only check drawing attach OnGUI alone.
		DialogDriver.Attach (dialog.OnGUI).update = dialog.Update;
		dialog.Show (1, 2);
		Run ("frames 16");
		Assert.Equal (0, Drawn ("texture Game Over/texture_star1"));
		Assert.Equal (3, Drawn ("texture Game Over/texture_star2"));
		// The checks land on frames 17, 33 and 49. Show was given 2 stars, so the third reveal
		// adds no texture_star1 and plays no sound, and both counts stay at 2.
		foreach (int stars in new[] { 1, 2, 2 }) {
			Run ("frames 1");
			Assert.Equal (stars, Drawn ("texture Game Over/texture_star1"));
			Assert.Equal (stars, sounds);
			Run ("frames 15");
		}
		Assert.Equal (1, Drawn ("button GUISkins/Game Play/Button_Next"));
	}

	[Fact]
	public void LastLevelOffersNoNextAndCrashOrTimeUpShowNoStars ()
	{
		Run ("load 23");
		GameOverDialog dialog = new GameOverDialog ();
		DialogDriver.Attach (dialog.OnGUI);
		dialog.Show (1, 3);
		Run ("frames 1");
		Assert.Equal (0, Drawn ("button GUISkins/Game Play/Button_Next"));
		dialog.Show (2, 3);
		Run ("frames 60");
		Assert.Equal (1, Drawn ("texture Game Over/timeup dialog"));
		Assert.Equal (0, Drawn ("texture Game Over/texture_star"));
	}

	[Fact]
	public void StoreDialogButtonsEachRaiseTheirOwnEvent ()
	{
		string raised = "";
		UnlockCarDialog unlock = new UnlockCarDialog ();
		unlock.UnlockCar_Yes_OnClick += () => raised += "yes ";
		unlock.UnlockCar_No_OnClick += () => raised += "no ";
		NotEnoughCashDialog cash = new NotEnoughCashDialog ();
		// Reading isShown inside the handler shows that the dialog has hidden itself before it
		// raises its event.
		cash.NoCash_Button_Ok_OnClick += () => raised += (cash.isShown ? "shown" : "hidden") + " cash ";
		NotEnoughCoinsDialog coins = new NotEnoughCoinsDialog ();
		NoCoinsDialog noCoins = new NoCoinsDialog ();
		noCoins.NoCoins_Button_Morecoins_OnClick += () => raised += "more ";
		noCoins.NoCoins_Button_Later_OnClick += () => raised += "later";
		DialogDriver.Attach (() => { unlock.OnGUI (); cash.OnGUI (); coins.OnGUI (); noCoins.OnGUI (); });
		unlock.Show ();
		Run ("click 280 142", "click 450 142");
		unlock.Hide ();
		cash.Show ();
		Run ("click 400 140");
		coins.Show ();
		// This dialog has no handler to record, so the test checks only that the click hid it.
		Run ("click 400 140");
		Assert.False (coins.isShown);
		noCoins.Show ();
		Run ("click 500 150", "click 270 150");
		Assert.Equal ("yes no hidden cash more later", raised);
	}

	[Fact]
	public void SharedInstanceIsTheSameEveryTime ()
	{
		Assert.Same (AppInstance.sharedInstance (), AppInstance.sharedInstance ());
	}
}
