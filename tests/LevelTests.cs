/*
 * Plays level scene 4 through host commands and checks how the car's gears, brakes, crashes and
 * pause menu respond. Wheel torques and brake torques are read back from the WheelCollider named
 * Wheel plus a number. Most tests begin with StartLevel, which waits a frame for the help dialog
 * and then presses its OK, because the car ignores input until then. Driving torque is 0.6 times
 * the engine preference: 0.6 × 50 = 30 where the test sets 50, and 0.6 × 30 = 18 in the tests that
 * set none.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static float Torque (int wheel) { return Get<WheelCollider> ("Wheel" + wheel).motorTorque; }

	static float Brake (int wheel) { return Get<WheelCollider> ("Wheel" + wheel).brakeTorque; }

	void StartLevel () { Run ("load 4", "frames 1", "click 300 60"); }

	[Fact]
	public void HelpShowsAtTheStartAndItsOkStartsTheCar ()
	{
		Run ("load 4", "frames 1");
		Assert.Equal (1, Drawn ("texture Dialogs/help"));
		Run ("touch 720 200", "untouch", "click 300 60", "frames 1");
		Assert.Equal (0f, Torque (1));
		Assert.Equal (0, Drawn ("texture Dialogs/help"));
		// Only a touch made after OK drives the wheels, giving 18.
		Run ("touch 720 200");
		Assert.Equal (0.6f * 30, Torque (1));
	}

	[Theory]
	[InlineData (RuntimePlatform.Android, "touch", "untouch")]
	[InlineData (RuntimePlatform.WindowsEditor, "press", "release")]
	public void GearsDriveTheWheelsAndTheBrakeHoldsThem (RuntimePlatform platform, string down, string up)
	{
		// Runs once with touches on Android and once with mouse presses in the editor, so both
		// input paths must drive the same controls.
		Start (platform);
		Run ("pref engine 50");
		StartLevel ();
		Run (down + " 720 200", "frames 2");
		Assert.All (Enumerable.Range (1, 8), wheel => Assert.Equal (0.6f * 50, Torque (wheel)));
		Assert.Equal ("forward", Get<Animation> ("Gearlevel").playing);
		Run (up + " 720 200", "frames 1");
		Assert.Equal (0f, Torque (1));
		// The point at y 120 on the lever selects reverse and turns the same torque negative: -0.6
		// × 50 = -30.
		Run (down + " 720 120");
		Assert.Equal (-0.6f * 50, Torque (8));
		Assert.Equal ("n2reverse", Get<Animation> ("Gearlevel").playing);
		Run (up + " 720 120", down + " 620 60");
		float brake = Get<Rigidbody> ("Car").mass * 0.4f;
		// Wheels 0 to 8 are read. The brake at 620, 60 holds only wheels 3, 4, 7 and 8, each with
		// 0.4 of the car's mass as brake torque.
		Assert.Equal (new[] { 0, 0, 0, brake, brake, 0, 0, brake, brake }, Enumerable.Range (0, 9).Select (Brake));
		Run (up + " 620 60");
		Assert.Equal (0f, Brake (3));
		// Setting steer directly and running one frame checks that the angle reaches both the
		// collider and the Disk0 transform.
		Get<CarController> ("Car").steer = 20;
		Run ("frames 1");
		Assert.Equal (20f, Get<WheelCollider> ("Wheel0").steerAngle);
		Assert.Equal (20f, Get<Transform> ("Disk0").localRotation.eulerAngles.y);
	}

	[Fact]
	public void CrashShowsTheGameOverDialogAndStopsTheCar ()
	{
		StartLevel ();
		// A terrain contact draws no Game Over texture. Only the rock contact ends the run, and 40
		// frames pass before the dialog is checked.
		Run ("collide enter Terrain Collider", "frames 1");
		Assert.Equal (0, Drawn ("texture Game Over"));
		Run ("collide enter Rock Collider", "frames 40");
		Assert.Equal (1, Drawn ("texture Game Over/gameover dialog"));
		Assert.Equal (0, Drawn ("texture Game Over/texture_star"));
		Assert.Equal (0, Drawn ("button GUISkins/Game Play/Button_Next"));
		Assert.False (Get<CarController> ("Car").carIdle_audio.isPlaying);
		// After the crash, both the gas and the pause button are ignored: torque stays at zero and
		// the game does not pause.
		Run ("touch 720 200", "click 740 440");
		Assert.Equal (0f, Torque (1));
		Assert.False (GamePlayScript.isGamePaused);
		GameObject level = GameObject.Find ("GamePlay");
		Run ("click 460 66");
		Assert.NotSame (level, GameObject.Find ("GamePlay"));
		// The menu button at 275, 66 already works one frame after a second crash.
		Run ("click 300 60", "collide enter Rock Collider", "frames 1", "click 275 66");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void RollingOntoACollider2PartEndsTheLevelWithNoLifeLeft ()
	{
		StartLevel ();
		GamePlayScript.life = 3;
		// Rock Collider2 keeps the level running with 3 lives, while Terrain Collider2 sets life
		// to 0 at once.
		Run ("collide stay Rock Collider2", "frames 1");
		Assert.False (GamePlayScript.isGameOver);
		Run ("collide stay Terrain Collider2", "frames 1");
		Assert.Equal (0, GamePlayScript.life);
		Assert.True (GamePlayScript.isGameOver);
		Assert.Equal (1, Drawn ("texture Game Over/gameover dialog"));
	}

	[Fact]
	public void OneImpactIsCountedOnceForHalfASecond ()
	{
		StartLevel ();
		// Two contacts in the same frame do not end the level; a third contact 21 frames later
		// does.
		Run ("collide enter Rock Body", "collide enter Rock Collider", "frames 1");
		Assert.False (GamePlayScript.isGameOver);
		Run ("frames 20", "collide enter Rock Collider");
		Assert.True (GamePlayScript.isGameOver);
	}

	[Fact]
	public void PauseStopsTheCarAndItsDialogResumesRestartsOrLeaves ()
	{
		StartLevel ();
		Run ("click 740 440");
		Assert.True (GamePlayScript.isGamePaused);
		// Pausing brakes wheel 0 with 0.8 of the mass, twice the pedal brake.
		Assert.Equal (Get<Rigidbody> ("Car").mass * 0.8f, Brake (0));
		Assert.Equal (1, Drawn ("texture Dialogs/Dialog_Pause"));
		// Gas touched while paused is dropped; after Resume at 375, 227 a new touch gives 18
		// again.
		Run ("touch 720 200", "untouch", "click 375 227", "frames 1");
		Assert.False (GamePlayScript.isGamePaused);
		Assert.Equal (0, Drawn ("texture Dialogs/Dialog_Pause"));
		Run ("touch 720 200");
		Assert.Equal (0.6f * 30, Torque (1));
		Run ("untouch", "click 740 440", "click 460 163");
		Assert.Equal (1, Drawn ("texture Dialogs/Dialog_Restart"));
		// The click at 455, 141 declines the restart prompt and returns to the pause dialog. Later
		// the click at 280, 141 accepts it and reloads scene 4 as a new GamePlay object.
		Run ("click 455 141", "frames 1");
		Assert.Equal (0, Drawn ("texture Dialogs/Dialog_Restart"));
		Assert.Equal (1, Drawn ("texture Dialogs/Dialog_Pause"));
		GameObject level = GameObject.Find ("GamePlay");
		Run ("click 460 163", "click 280 141");
		Assert.Equal (4, Application.loadedLevel);
		Assert.NotSame (level, GameObject.Find ("GamePlay"));
		Run ("click 300 60", "click 740 440", "click 290 163");
		Assert.Equal (0, Application.loadedLevel);
	}
}
