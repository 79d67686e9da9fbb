/*
 * Checks the main menu through host commands: the play button's pressed look and firing rule, the
 * feedback and app-list buttons, the rate-us prompt kept in the rateus preference, scaling, the
 * Android back key and the F1 animation. Calls to platform services are checked as text printed to
 * the console, which GameTest captures.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayButtonFiresOnAReleaseInsideWhileButtonsAreEnabled ()
	{
		Run ("press 400 280");
		Assert.Equal ("PlayButton down", Get<SpriteRenderer> ("PlayButton").sprite.name);
		// Releasing outside the button, at 400, 200, restores its sprite without loading a scene.
		Run ("release 400 200");
		Assert.Equal ("PlayButton up", Get<SpriteRenderer> ("PlayButton").sprite.name);
		MainMenuSceneScript.disableButtons = true;
		Run ("click 400 280");
		Assert.Equal (0, Application.loadedLevel);
		MainMenuSceneScript.disableButtons = false;
		Run ("click 400 280");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void FeedbackMoreAndTopAppsButtonsCallTheirServices ()
	{
		Run ("click 150 80", "click 400 80", "click 650 80");
		Assert.Contains ("com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT + ", " + AdNetworkID_Android.PACKAGE_NAME
			+ ", " + AdNetworkID_Android.EMAIL_VERSION + ", " + AdNetworkID_Android.EMAIL_ID + ")", output.ToString ());
		Assert.Contains ("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, output.ToString ());
		Assert.Contains ("LeadBoltWrapper.LoadOfferWall", output.ToString ());
	}

	[Fact]
	public void RateUsShowsOnTheSecondCountWithButtonsDisabledAndSureRatesTheApp ()
	{
		Run ("frames 1");
		Assert.Equal (0, Drawn ("texture Dialogs/Dialog_Rateus"));
		// A rateus value of 2 shows the prompt on the next menu load and resets the counter to 0;
		// accepting the prompt stores -1.
		Run ("pref rateus 2", "load 0", "frames 1");
		Assert.Equal (1, Drawn ("texture Dialogs/Dialog_Rateus"));
		Assert.Equal (0, PlayerPrefs.GetInt ("rateus"));
		Run ("click 400 280");
		Assert.Equal (0, Application.loadedLevel);
		Run ("click 280 142");
		Assert.Equal (-1, PlayerPrefs.GetInt ("rateus"));
		Assert.Contains ("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, output.ToString ());
	}

	[Fact]
	public void RateUsLaterHidesThePromptAndEnablesTheButtons ()
	{
		Run ("pref rateus 2", "click 450 142", "frames 1");
		Assert.Equal (0, Drawn ("texture Dialogs/Dialog_Rateus"));
		Run ("click 400 280");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void DialogsAndTheirButtonsScaleWithTheScreen ()
	{
		Screen.width = 1600;
		Screen.height = 960;
		Run ("pref rateus 2", "frames 1");
		// Rects double with the screen. The click at 500, 284 hits this one because 960 - 284 =
		// 676 lies within its span of 626 to 726, so click y counts up from the bottom.
		Assert.Equal (1, Drawn ("button GUISkins/RateUs/Button_Sure at (450, 626, 240, 100)"));
		Run ("click 500 284");
		Assert.Equal (-1, PlayerPrefs.GetInt ("rateus"));
	}

	[Fact]
	public void BackKeyShowsTheInterstitialAndExitDialogOnAndroidOnly ()
	{
		Run ("key Escape");
		Assert.Contains ("AdMob.showInterstitial", output.ToString ());
		Assert.Contains ("com.unity.exitdialog.MainActivity.ShowExitDialog()", output.ToString ());
		Start (RuntimePlatform.WindowsEditor);
		// The log is cleared so that only the editor's output is searched.
		output.GetStringBuilder ().Clear ();
		Run ("key Escape");
		Assert.DoesNotContain ("AdMob", output.ToString ());
	}

	[Fact]
	public void F1RocksThePlayButtonTowardsTenDegreesAndBack ()
	{
		// The rotation is eased by the iTween stub's EaseInOutBounce, which gives exactly 1 and 0
		// at the ends of the curve, so the checks at the turning points read 10 and 0 with no
		// bounce offset.
		Run ("frames 1", "call MainMenu f1", "frames 64");
		Assert.Equal (10f, Get<Transform> ("PlayButton").localRotation.eulerAngles.z);
		Run ("frames 64");
		Assert.Equal (0f, Get<Transform> ("PlayButton").localRotation.eulerAngles.z);
	}
}
