using UnityEngine;

/// <summary>
/// Script of each level's scene: creates the in-game GUI and dialogs, joins their buttons to the car
/// and to the scene loads, and ends the level when the car crashes.
/// </summary>
public class GamePlayScript : MonoBehaviour {
	// Static, so they outlive a level; Start clears the two flags.
	public static bool isGameOver;
	public static bool isGamePaused;
	public static int life;

	public CarController car;

	public AudioClip sound_star;

	private GameGUI gameGUI;
	private control_help help;
	private GamePauseDialog pauseDialog;
	private ConfirmationRestartDialog restartDialog;
	private GameOverDialog gameOverDialog;

	void Start () {
		isGameOver = false;
		isGamePaused = false;

		// Every dialog raises its events with no null check, so each event gets a handler.
		gameGUI = new GameGUI ();
		gameGUI.Button_Pause_OnClick += Pause_ButtonClick;

		help = new control_help ();
		help.Button_Ok_OnClick += Help_ButtonOk;

		pauseDialog = new GamePauseDialog ();
		pauseDialog.Button_Resume_OnClick += Resume_ButtonClick;
		pauseDialog.Button_Restart_OnClick += Restart_ButtonClick;
		pauseDialog.Button_MainMenu_OnClick += MainMenu_ButtonClick;

		restartDialog = new ConfirmationRestartDialog ();
		restartDialog.Restart_Button_Yes_OnClick += ReloadLevel;
		restartDialog.Restart_Button_No_OnClick += Restart_Button_No_OnClick;

		gameOverDialog = new GameOverDialog ();
		gameOverDialog.Button_Restart_OnClick += ReloadLevel;
		gameOverDialog.Button_MainMenu_OnClick += MainMenu_ButtonClick;
		gameOverDialog.Button_Next_OnClick += Next_ButtonClick;
		gameOverDialog.Audio_Star += Play_StarSound;

		help.showed ();
	}

	void Update () {
		// The game-over dialog's stars appear through its Update.
		gameOverDialog.Update ();
	}

	void OnGUI () {
		gameGUI.OnGUI ();
		help.OnGUI ();
		pauseDialog.OnGUI ();
		restartDialog.OnGUI ();
		gameOverDialog.OnGUI ();
	}

	/// <summary>
	/// Ends the level; crash is the game-over dialog's layout (0 crash, 1 completed, 2 time up).
	/// </summary>
	public void SetGameOverWithCrash (int crash) {
		isGameOver = true;
		// The car's Pause and SetGameOverWithCrash are private, so they are reached by message.
		car.SendMessage ("SetGameOverWithCrash", true);
		car.stopAllSounds ();
		gameOverDialog.Show (crash, 0);
	}

	private void Help_ButtonOk () {
		help.notshow ();
		car.isGameStarted (true);
	}

	private void Pause_ButtonClick () {
		isGamePaused = true;
		car.SendMessage ("Pause", true);
		pauseDialog.Show ();
	}

	private void Resume_ButtonClick () {
		pauseDialog.Hide ();
		isGamePaused = false;
		car.SendMessage ("Pause", false);
	}

	private void Restart_ButtonClick () {
		pauseDialog.Hide ();
		restartDialog.Show ();
	}

	private void Restart_Button_No_OnClick () {
		restartDialog.Hide ();
		pauseDialog.Show ();
	}

	private void ReloadLevel () {
		Application.LoadLevel (Application.loadedLevel);
	}

	private void MainMenu_ButtonClick () {
		Application.LoadLevel (0);
	}

	private void Next_ButtonClick () {
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	private void Play_StarSound () {
		audio.PlayOneShot (sound_star);
	}
}
