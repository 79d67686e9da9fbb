/*
 * Runs the main menu. Start prepares an Android exit dialog, may show a rate-us prompt, picks the
 * music and sound button textures from saved settings, hooks the scene's button objects to their
 * click handlers and loads ad networks. The button objects handle most of the drawing and input;
 * OnGUI here only draws the rate-us dialog while it is open. The static disableButtons flag is
 * raised while the prompt is up and lowered by either of its buttons. On Android, Escape shows an
 * interstitial and then the exit dialog.
 */
using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour {
	private RateUsDialog rateusDialog;
	
	public Texture2D background_mainMenu;
	public Texture2D mainMenu_logo;
	
	public GUISkin skin_mainmenu_music;
	public GUISkin skin_mainmenu_sound;
	public GUISkin skin_mainmenu_play;
	public GUISkin skin_mainmenu_coinshop;
	public GUISkin skin_mainmenu_help;
	public GUISkin skin_mainmenu_more;
	public GUISkin skin_mainmenu_topapps;
	public GUISkin skin_mainmenu_feedback;

	
	bool trig = false;
	float time;

	public AudioClip sound_touch;

	public Texture2D light1;

	/// <summary>
	/// Static, so it is shared with other scripts and kept across scene loads; Start clears it each
	/// time the menu opens.
	/// </summary>
	public static bool disableButtons = false;

	GameObject PlayButton;
	GameObject FeedbackButton;
	GameObject MoreButton;
	GameObject TopappsButton;

	AudioClip mainmenu;

	void OnApplicationQuit () {
	}

	/// <summary>
	/// Sets "levels" to 20, which the level picker reads as all twenty levels unlocked, sets the
	/// keys "car1" to "car4" and "unlock_all" to 1, and saves.
	/// </summary>
	private void UnlockAll () {
		PlayerPrefs.SetInt ("levels", 20);
		for (int i = 1; i <= 4; i ++) {
			PlayerPrefs.SetInt ("car" + i, 1);
		}
		
		PlayerPrefs.SetInt ("unlock_all", 1);
		
		PlayerPrefs.Save ();
	}

	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;

	void Start () {

		if (Application.platform == RuntimePlatform.Android) {
			
			// The Java exit object is created only on Android, and Update calls it only behind the
			// same platform check.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}


		disableButtons = false;

		
		Screen.orientation = ScreenOrientation.Landscape;

		rateusDialog = null;
		
		// The prompt appears only when "rateus" holds exactly 2. It is reset to 0 at once so it
		// does not return on the next visit, and the -1 written by the rate button never matches.
		if (PlayerPrefs.GetInt ("rateus", 0) == 2 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
			PlayerPrefs.SetInt ("rateus",0);
			rateusDialog = new RateUsDialog ();
			rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
			rateusDialog.RateUs_Button_Sure_OnClick += RateUs_Button_Sure_OnClick;
			rateusDialog.Show ();
			time = Time.time;
			disableButtons = true;
		}






		if (PlayerPrefs.GetInt ("music",1) == 1) {
			// A missing key counts as enabled; enabled shows the main-menu sound texture, disabled
			// the score-board one.
			skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
			skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
		} else {
			skin_mainmenu_music.button.normal.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
			skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
		}
		
		if (PlayerPrefs.GetInt ("sound",1) == 1) {
			skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
			skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load (" MainMenu/sound1", typeof(Texture2D));
		} else {
			skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
			skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
		}

		PlayerPrefs.SetInt ("ads",1);

		
		PlayerPrefs.Save ();





		// Find returns null when no object has this name, and the GetComponent call then throws,
		// so the scene must contain all four buttons.
		GameObject.Find ("PlayButton").GetComponent<Button>().TouchDown_Click_Event += Play_ButtonClick;
		GameObject.Find ("FeedbackButton").GetComponent<Button>().TouchDown_Click_Event += Feedback_ButtonClick;
		GameObject.Find ("MoreButton").GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick;
		GameObject.Find ("TopappsButton").GetComponent<Button>().TouchDown_Click_Event += Topapps_ButtonClick;

		PlayButton = GameObject.Find ("PlayButton");
		FeedbackButton = GameObject.Find ("FeedbackButton");
		MoreButton = GameObject.Find ("MoreButton");
		TopappsButton = GameObject.Find ("TopappsButton");

		AdNetworkID_Android.LoadAdNetworks ();
		AdNetworkID_Android.loadMainMenu ();
	}
	
	public void f1 () {
		// Rocks the Play button to 10 degrees and back, 2 seconds each way with a bounce ease,
		// repeating until stopped.
		iTween.RotateTo (PlayButton, iTween.Hash ("rotation", new Vector3 (0, 0, 10), "time", 2f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.pingPong));
	}
	
	private void Play_ButtonClick () {

		Play_ButtonClickSound ();
		Application.LoadLevel (1);
	}
	
	private void Feedback_ButtonClick () {
		Play_ButtonClickSound ();
		AndroidJavaClass jc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject jca = jc.CallStatic<AndroidJavaObject>("instance");
		jca.Call("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, AdNetworkID_Android.EMAIL_ID);
	}
	
	private void More_ButtonClick () {
		Play_ButtonClickSound ();
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
	}
	
	private void Store_ButtonClick () {
		
		Play_ButtonClickSound ();
		Application.LoadLevel (3);
	}


	
	private void Topapps_ButtonClick () {	
		Play_ButtonClickSound ();
		LeadBoltWrapper.LoadOfferWall ();

	}
	
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Application.platform == RuntimePlatform.Android) {
				AdMob.showInterstitial ();
				exitClassObject.Call ("ShowExitDialog");
			}


		}
	}





	private void OnGUI () {

		// rateusDialog stays null unless Start created it, so both checks test for null before
		// reading isShown.
		if (rateusDialog != null && rateusDialog.isShown) {
			GUI.enabled = false;
		}

		
		if (rateusDialog != null && rateusDialog.isShown) {
			GUI.enabled = true;
			rateusDialog.OnGUI();
		}
	}


	private void Play_ButtonClickSound () {
		audio.PlayOneShot (sound_touch);
	}
	
	private void RateUs_Button_Sure_OnClick () {
		// Writing -1 makes the Start check fail on later launches, so this script does not offer
		// the prompt again.
		PlayerPrefs.SetInt ("rateus", -1);
		
		
		PlayerPrefs.Save ();
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		disableButtons = false;
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}
	
	/// <summary>
	/// Leaves "rateus" at the 0 that Start wrote, so the prompt waits until something sets the key
	/// back to 2.
	/// </summary>
	private void RateUs_Button_Later_OnClick () {
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		disableButtons = false;
	}
	
}
