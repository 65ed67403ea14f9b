/*
 * Drives the InGame scene with simulated taps, touches and frames, then checks the pause page
 * buttons, per-level cargo selection, the camera follow, pedal and steering wheel input, and how
 * the AI car reacts to obstacles and turn triggers. Each test loads the scene fresh, advances time
 * with Host.Frame or Run, and reads components looked up by object name. Static values such as
 * MoreGameAction.ismoreGameShowing, GameManager.destPointNo, PlayerPrefs, Time.timeScale and the
 * quality level are set or asserted directly.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests : SceneTest {
	/// <summary>
	/// Screen coordinates for taps; Home and Retry sit on the same row, PageButtonY.
	/// </summary>
	const float AdjustX = 500, AdjustY = 380, HomeX = 400, RetryX = 650, PageButtonY = 260, CloseX = 910, CloseY = 540;

	static CarControl Car () { return Get<CarControl>("AICar"); }
	static float Wheel () { return Get<steeringWheel>("Wheel").angle; }
	/// <summary>
	/// Keeps y at 0, so obstacles and triggers are placed only on the ground plane around the AI
	/// car.
	/// </summary>
	static void Move (string name, float x, float z) { Named(name).transform.position = new Vector3(x, 0, z); }

	/// <summary>
	/// Starts a touch on the right side, moves it once to 1150, then moves it to 1200 `moves`
	/// times; the wheel test expects two such moves to read 10 degrees.
	/// </summary>
	static void TurnWheel (int moves) {
		Touch(0, TouchPhase.Began, 1100, 300);
		Touch(0, TouchPhase.Moved, 1150, 300);
		for (int i = 0; i < moves; i++)
			Touch(0, TouchPhase.Moved, 1200, 300);
	}

	[Fact]
	public void PausePageTogglesGraphicsGoesHomeRetriesAndCloses () {
		Load("InGame");
		Host.Frame();
		GUITexture adjust = Get<GUITexture>("AdjustGraphic");
		// The first tap switches to the reset texture, stores "true" and drops quality to level 0;
		// the second tap restores the texture, stores "false" and selects the highest level.
		Tap(AdjustX, AdjustY);
		Assert.Equal("ResetGraphicTexture", adjust.texture.name);
		Assert.Equal("true", PlayerPrefs.GetString("isAdjustG"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Tap(AdjustX, AdjustY);
		Assert.Equal("AdjustGraphicTexture", adjust.texture.name);
		Assert.Equal("false", PlayerPrefs.GetString("isAdjustG"));
		Assert.Equal(QualitySettings.names.Length - 1, QualitySettings.GetQualityLevel());
		// Each entry pairs a button position with the level it should load; Close expects null,
		// meaning no load.
		foreach ((float x, float y, string level) in new[] { (HomeX, PageButtonY, "Menu"), (RetryX, PageButtonY, "InGame"), (CloseX, CloseY, null) }) {
			Host.levelToLoad = null;
			// Zeroing timeScale before each tap proves that the tap itself sets it back to 1.
			Time.timeScale = 0;
			Tap(x, y);
			Assert.Equal(level, Host.levelToLoad);
			Assert.Equal(1, Time.timeScale);
		}
		Assert.False(Named("PausePage").activeSelf);
	}

	[Fact]
	public void PauseButtonsWaitForOverlaysAndGraphicsNeedAGameManager () {
		Load("InGame");
		// While this flag is set, the Adjust and Home taps do nothing: no level is queued and the
		// pref stays empty.
		MoreGameAction.ismoreGameShowing = true;
		Tap(AdjustX, AdjustY);
		Tap(HomeX, PageButtonY);
		Assert.Null(Host.levelToLoad);
		Assert.Equal("", PlayerPrefs.GetString("isAdjustG"));
		// The flag is static, so it is cleared before the second half rather than left for later
		// tests.
		MoreGameAction.ismoreGameShowing = false;
		Load("InGame");
		// With GameManager inactive before the first frame, a tap on Adjust leaves both the
		// texture and the pref unchanged.
		Named("GameManager").SetActive(false);
		Host.Frame();
		Tap(AdjustX, AdjustY);
		Assert.Equal("AdjustGraphicTexture", Get<GUITexture>("AdjustGraphic").texture.name);
		Assert.Equal("", PlayerPrefs.GetString("isAdjustG"));
	}

	[Fact]
	public void CargoForTheLevelIsActivated () {
		Load("InGame", 5);
		Host.Frame();
		Assert.True(Named("Item5").activeSelf);
		// Exactly one cargo item may be active.
		Assert.Single(Get<TransportHandler>("Transport").Items, i => i.activeSelf);
		Assert.Equal(5, GameManager.destPointNo);
	}

	[Theory]
	[InlineData("mini", 15, 1, 10)]
	[InlineData("bigTruck", 15, 15, 15)]
	[InlineData("bigTruck2", 3, 20, 25)]
	public void CargoOutsideTheTypesRangeIsPickedInsideIt (string type, int level, int low, int high) {
		Load("InGame", level);
		// TypeV is set before the first frame so that the selection uses it.
		Get<TransportHandler>("Transport").TypeV = type;
		Host.Frame();
		GameObject item = Get<TransportHandler>("Transport").Items.Single(i => i.activeSelf);
		Assert.Equal("Item" + GameManager.destPointNo, item.name);
		Assert.InRange(GameManager.destPointNo, low, high);
	}

	[Fact]
	public void UnknownCargoTypeActivatesNothing () {
		Load("InGame", 7);
		Get<TransportHandler>("Transport").TypeV = "van";
		Host.Frame();
		Assert.DoesNotContain(Get<TransportHandler>("Transport").Items, i => i.activeSelf);
		// An unrecognised type activates no item and leaves destPointNo at the loaded level.
		Assert.Equal(7, GameManager.destPointNo);
	}

	[Fact]
	public void CameraClosesOnTheTruckAndLooksAtIt () {
		Load("InGame");
		Transform camera = Named("Main Camera").transform, truck = Named("Truck").transform;
		Vector3 goal = truck.position + new Vector3(1, 0, 0);
		float before = (goal - camera.position).magnitude;
		Host.Frame();
		// One frame covers 20% of the gap to a point one unit beyond the truck on x, so a gap of
		// 10 shrinks to 8.
		Assert.Equal(before * 0.8f, (goal - camera.position).magnitude, 3);
		Vector3 look = truck.position - camera.position, ahead = camera.TransformDirection(Vector3.forward);
		// A zero horizontal cross product means the camera faces along the line to the truck; the
		// positive dot product below rules out facing away.
		Assert.Equal(0, look.x * ahead.z - look.z * ahead.x, 3);
		Assert.True(look.x * ahead.x + look.z * ahead.z > 0);
	}

	[Fact]
	public void PedalsRiseWhileHeldAndSetTheDirection () {
		Load("InGame");
		Touch(0, TouchPhase.Began, 100, 100);
		Run(0.25f);
		// After 0.25 s held, the pedal value has reached 1 and stays there.
		Assert.Equal(1, Get<ButtonMe>("Drive").leftButtonVal);
		Assert.Equal(1, Get<CarMain>("Truck").reverseVal);
		Assert.Equal(1, Count("Sound DriveBrake"));
		Touch(0, TouchPhase.Ended, 100, 100);
		// A second finger at x 300 flips reverseVal to -1 without waiting a frame.
		Touch(1, TouchPhase.Began, 300, 100);
		Assert.Equal(-1, Get<CarMain>("Truck").reverseVal);
	}

	[Fact]
	public void PedalFallsBackOnReleaseBrakesOncePerPressAndIgnoresTouchesOutside () {
		Load("InGame");
		Touch(0, TouchPhase.Began, 100, 100);
		Run(0.1f);
		float held = Get<ButtonMe>("Drive").leftButtonVal;
		Touch(0, TouchPhase.Ended, 100, 100);
		// On release the value drops by at least 0.05 at once, then reaches 0 within 0.25 s.
		Assert.InRange(Get<ButtonMe>("Drive").leftButtonVal, 0, held - 0.05f);
		Run(0.25f);
		Assert.Equal(0, Get<ButtonMe>("Drive").leftButtonVal);
		Touch(0, TouchPhase.Began, 100, 100);
		Assert.Equal(2, Count("Sound DriveBrake"));
		Touch(0, TouchPhase.Ended, 100, 100);
		// A touch at (600, 600) misses the pedal, so it adds no sound and leaves the value at 0.
		Touch(0, TouchPhase.Began, 600, 600);
		Run(0.1f);
		Assert.Equal(2, Count("Sound DriveBrake"));
		Assert.Equal(0, Get<ButtonMe>("Drive").leftButtonVal);
	}

	[Fact]
	public void WheelTurnsFiveDegreesAMoveAndReturnsWhenLetGo () {
		Load("InGame");
		TurnWheel(2);
		Assert.Equal(10, Wheel());
		var drawn = Host.drawn.Single(d => d.owner == Named("Wheel"));
		Assert.Equal(10, drawn.angle, 3);
		// The wheel texture is drawn centred horizontally on the pivot.
		Assert.Equal(Get<steeringWheel>("Wheel").pivot.x, drawn.rect.x + drawn.rect.width / 2);
		Touch(0, TouchPhase.Ended, 1200, 300);
		// Releasing takes one degree off at once; the wheel is back to 0 within 0.15 s.
		Assert.Equal(9, Wheel());
		Run(0.15f);
		Assert.Equal(0, Wheel());
	}

	[Fact]
	public void WheelIgnoresTheLeftStopsAtNinetyAndRestoresTheGuiMatrix () {
		Load("InGame");
		// Drags starting at x 800 leave the wheel untouched.
		Touch(0, TouchPhase.Began, 800, 300);
		Touch(0, TouchPhase.Moved, 850, 300);
		Touch(0, TouchPhase.Moved, 900, 300);
		Assert.Equal(0, Wheel());
		Touch(0, TouchPhase.Ended, 900, 300);
		// Twenty-five moves would pass 90 degrees, so this checks the clamp.
		TurnWheel(25);
		Assert.Equal(90, Wheel());
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
	}

	[Fact]
	public void AICarBrakesForAnObstacleThenDrivesAndCoasts () {
		Load("InGame");
		Host.Frame();
		Move("Obstacle", 0, 53);
		Host.Frame();
		Assert.Equal(1, Car().brakeInput);
		Assert.Equal(0, Car().motorInput);
		Run(0.5f);
		// Braking produced exactly one Stopbyfront object.
		Assert.Equal(1, Count("Stopbyfront"));
		Move("Obstacle", 40, 0);
		Run(2.5f);
		// Once the path is clear the car drives in gear 1, coasts about 1.1 s later, drives again
		// after 4.4 s, and stops again within 6 s.
		Assert.Equal(1, Car().motorInput);
		Assert.Equal(1, Car().gearInput);
		Assert.Equal(0, Car().brakeInput);
		Run(1.1f);
		Assert.Equal(0, Car().motorInput);
		Run(4.4f);
		Assert.Equal(1, Car().motorInput);
		Run(6);
		Assert.Equal(0, Car().motorInput);
	}

	[Fact]
	public void AICarIgnoresFarHitsTurnsAtIfTurnRightAndSteersAwayFromSides () {
		Load("InGame");
		Host.Frame();
		// At z 58 the hit is too far away to brake for.
		Move("Obstacle", 0, 58);
		Host.Frame();
		Assert.Equal(0, Car().brakeInput);
		Assert.Equal(1, Count("Stopbyfront"));
		Move("Obstacle", 40, 0);
		Run(3);
		// An obstacle on the left gives steer +1 and one on the right gives -1.
		foreach ((float x, float steer) in new[] { (-5f, 1f), (5f, -1f) }) {
			Move("Obstacle", x, 56);
			Host.Frame();
			Assert.Equal(steer, Car().steerInput);
			Run(0.25f);
		}
		Move("Obstacle", 40, 0);
		// The turn trigger sets takingTurn and steer 2 without adding another Stopbyfront.
		Move("IfTurnRight", 0, 53);
		Host.Frame();
		Assert.True(Get<JAIController>("AICar").takingTurn);
		Assert.Equal(2, Car().steerInput);
		Assert.Equal(1, Count("Stopbyfront"));
		Move("IfTurnRight", -40, 0);
		Run(2);
		Assert.Equal(0, Car().steerInput);
		Run(2.5f);
		Assert.Equal(0, Car().motorInput);
	}
}
