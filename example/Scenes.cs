/*
 * Builds each scene's objects into the player loop's list, which Load clears just before calling
 * in, and sets on the new scripts the fields that their Start and later frames read. Every scene
 * gets a camera tagged MainCamera. Index 0 is the main menu, 1 the level picker, 2 the car picker,
 * and 4 or more all share one level layout, while 3 and any negative index get the camera alone.
 * The stub camera maps screen points to world points unchanged, so the positions given here are
 * also the pixels that clicks and rays use.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Stands for the scene files, which are not written: builds scene n's objects and sets their
/// inspector fields, as Unity does when it loads a scene.
/// </summary>
public static class Scenes
{
	public static void Build (int index)
	{
		new GameObject ("Main Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
		if (index == 0)
			MainMenu ();
		else if (index == 1)
			LevelSelection ();
		else if (index == 2)
			CarSelection ();
		// Scene 3, the store, has no script in src/.
		else if (index >= 4)
			Level ();
	}

	static void MainMenu ()
	{
		GameObject menu = new GameObject ("MainMenu");
		menu.AddComponent<AudioSource> ();
		// Each GUISkin field gets a skin named after that field, so the button lines that the
		// screen command prints show which field drew each button.
		MainMenuSceneScript script = menu.AddComponent<MainMenuSceneScript> ();
		// The eight skins, each with blank textures.
		foreach (FieldInfo field in typeof (MainMenuSceneScript).GetFields ())
			if (field.FieldType == typeof (GUISkin))
				field.SetValue (script, Skin (field.Name, 120, 50));
		script.sound_touch = new AudioClip { name = "touch" };
		SpriteButton ("PlayButton", 400, 280);
		SpriteButton ("FeedbackButton", 150, 80);
		SpriteButton ("MoreButton", 400, 80);
		SpriteButton ("TopappsButton", 650, 80);
	}

	static void LevelSelection ()
	{
		GameObject picker = new GameObject ("LevelSelection");
		picker.AddComponent<AudioSource> ();
		LevelSelectionSceneScript script = picker.AddComponent<LevelSelectionSceneScript> ();
		script.skin_button_back = Skin ("skin_button_back", 120, 50);
		script.skin_button_play = Skin ("skin_button_play", 120, 50);
		script.sound_touch = new AudioClip { name = "touch" };
	}

	static void CarSelection ()
	{
		GameObject background = new GameObject ("Background") { tag = "bg1" };
		background.AddComponent<GUITexture> ();
		background.AddComponent<CarSelectionSceneMultiresolution> ();
		new GameObject ("Car").AddComponent<CarRotationScript> ();
	}

	static void Level ()
	{
		GameObject gamePlay = new GameObject ("GamePlay") { tag = "GamePlay" };
		gamePlay.AddComponent<AudioSource> ();
		GamePlayScript script = gamePlay.AddComponent<GamePlayScript> ();
		script.sound_star = new AudioClip { name = "star" };

		GameObject car = new GameObject ("Car");
		car.AddComponent<Rigidbody> ();
		script.car = car.AddComponent<CarController> ();
		// The wheels and tyres arrays share indexes 0 to 8; only the wheel objects carry a
		// WheelCollider.
		script.car.wheels = new Transform[9];
		script.car.tyre = new Transform[9];
		for (int i = 0; i < 9; i++) {
			GameObject wheel = new GameObject ("Wheel" + i);
			wheel.AddComponent<WheelCollider> ();
			script.car.wheels[i] = wheel.transform;
			script.car.tyre[i] = new GameObject ("Tyre" + i).transform;
		}
		script.car.frdisks = new[] { new GameObject ("Disk0").transform };

		// CarController.Start sets the x of the two pedals.
		Control ("Gas", 0, 60);
		Control ("Break", 0, 60);
		Control ("Forward", 720, 200);
		Control ("reverse", 720, 120);
		new GameObject ("gear");
		new GameObject ("Gearlevel").AddComponent<Animation> ();
		new GameObject ("Gear_Base");
		new GameObject ("hcamera").AddComponent<Camera> ();
	}

	static GUISkin Skin (string name, int width, int height)
	{
		GUISkin skin = new GUISkin { name = name };
		// The button's normal and pressed looks share one texture named as the skin, and that name
		// is what GUI.Button writes into the drawn list.
		skin.button.normal.background = skin.button.active.background = new Texture2D (width, height) { name = name };
		return skin;
	}

	static void SpriteButton (string name, float x, float y)
	{
		GameObject button = new GameObject (name);
		button.transform.position = new Vector3 (x, y, 0);
		Button script = button.AddComponent<Button> ();
		// Both sprites are 160 by 60, and the renderer starts on the up sprite, whose name the
		// screen command prints.
		script.texture1 = new Sprite { name = name + " up", rect = new Rect (0, 0, 160, 60) };
		script.texture2 = new Sprite { name = name + " down", rect = new Rect (0, 0, 160, 60) };
		button.AddComponent<SpriteRenderer> ().sprite = script.texture1;
	}

	/// <summary>A pedal or gear button, 40 wide and high, that the car's rays hit.</summary>
	static void Control (string name, float x, float y)
	{
		GameObject control = new GameObject (name);
		control.transform.position = new Vector3 (x, y, 0);
		// Physics.Raycast reaches half the scale each way, so a control at (720, 200) is hit from
		// x 700 to 740 and from y 180 to 220.
		control.transform.localScale = new Vector3 (40, 40, 40);
		control.AddComponent<Collider> ();
	}
}
