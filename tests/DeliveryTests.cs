/*
 * Plays the delivery mode by loading it from the menu with the GameTest helpers, moving vehicles
 * onto markers and feeding touches. The tests then check the GameManager flags, scene objects,
 * audio and console output that result. Every test here calls Delivery first, on top of the state
 * the GameTest constructor builds. The waits given to Engine.Run are sized to the game's own
 * timers, such as the 15 s between stops. Moves and presses are followed by Engine.Frame because
 * their effects only show after a frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeliveryTests : GameTest
{
	/// <summary>
	/// Each pair is a level and the number of stops it takes to win. The loop drives the active
	/// vehicle to one marker at a time and counts how many it took until winG was set.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 1)]
	[InlineData(3, 1)]
	[InlineData(4, 4)]
	[InlineData(5, 1)]
	[InlineData(6, 3)]
	[InlineData(7, 2)]
	[InlineData(8, 2)]
	[InlineData(9, 5)]
	[InlineData(10, 6)]
	public void EveryStopReachedWinsTheLevel(int level, int stops)
	{
		// Winning level 10 raises currentLevel to 11, past Look's ten arrows.
		tolerated = "Look.Update()";
		Delivery(level);
		// Seven seconds covers level 3's opening milk pour, when no vehicle is active. Without
		// this wait, ReachStop would find no vehicle to move.
		Engine.Run(7);
		int reached = 0;
		// The cap of 10 ends the loop if a level never wins, so the count assertion fails instead
		// of the test hanging.
		while (!Game.winG && reached < 10)
		{
			ReachStop();
			// Fifteen seconds outlasts one stop's sequence.
			// AStopPlaysItsDeliveryAndShowsTheNextMarker times it at two frames + 2.5 + 3 + 9 =
			// 14.5 s before the driving camera is back.
			Engine.Run(15);
			reached++;
		}
		Assert.True(Game.winG);
		// An exact match catches a level that wins with fewer stops as well as one that needs an
		// extra marker.
		Assert.Equal(stops, reached);
		Assert.True(Obj("WinText").activeSelf);
	}
}

public class DeliveryGameTests : GameTest
{
	static GameLogicScript Logic { get { return Script<GameLogicScript>("GameLogic"); } }

	/// <summary>
	/// Lets level 1's 150 s lap run out. The low-fuel sound is on by 121 s; by 150 s FuelEmpty is
	/// set, the FuelRunout dialog sits at (0, 0, 6) and Controls has moved off to x = 900.
	/// </summary>
	static void RunOutOfFuel()
	{
		Delivery(1);
		Engine.Run(121);
		Assert.True(Script<AudioSource>("FuelSound").isPlaying);
		Engine.Run(29);
		Assert.True(Game.FuelEmpty);
		Assert.Equal(new Vector3(0, 0, 6), Obj("FuelRunout").transform.position);
		Assert.Equal(900, Obj("Controls").transform.position.x);
	}

	[Fact]
	public void EachLevelSetsUpItsVehicleStopAndLapTime()
	{
		// Each entry is the vehicle, the lap time in seconds and the allLevelsArry index of the
		// first stop marker; -1 means the level's own gameLevelsObj entry is the marker. The
		// indexes line up with the stop counts in DeliveryTests: 0 + 4 = 4, 4 + 3 = 7, 7 + 2 = 9,
		// 9 + 2 = 11, 11 + 5 = 16.
		var expected = new (string vehicle, int lap, int firstStop)[] { ("MilkTankerPlayer", 150, -1), ("TruckPlayer", 150, -1), ("MilkTankerPlayer", 200, -1),
			("MilkTankerPlayer", 200, 0), ("TruckPlayer", 250, -1), ("TruckPlayer", 250, 4), ("TruckPlayer", 300, 7), ("MilkVanPlayer", 300, 9),
			("MilkVanPlayer", 200, 11), ("TruckPlayer", 300, 16) };
		for (int level = 1; level <= 10; level++)
		{
			var (vehicle, lap, firstStop) = expected[level - 1];
			Delivery(level);
			Assert.Same(firstStop < 0 ? Logic.gameLevelsObj[level - 1] : Logic.allLevelsArry[firstStop], GameObject.Find("DryPort"));
			// No second active DryPort may exist, or the Find above and ReachStop could pick the
			// wrong marker.
			Assert.Single(Engine.Objects, o => o.activeSelf && o.name == "DryPort");
			Assert.Same(Obj(vehicle).transform, Script<RCCCarCamera>("Camera").playerCar);
			// Delivery's 1.6 s includes the loading screen, so only a fraction of a second of the
			// lap has passed. The 0.2 s window allows for that.
			Assert.InRange(Game.timerTime, lap - 0.2f, lap);
			// Level 3 is skipped here because it opens with the milk pour and no active vehicle;
			// that case is checked after the loop.
			if (level != 3) Assert.Same(Obj(vehicle), ActiveVehicle());
		}
		Delivery(3);
		Assert.Null(ActiveVehicle());
		Assert.True(Obj("MilkParticle").activeSelf);
		Assert.True(Script<AudioSource>("MilkPouringSound").isPlaying);
		// Six seconds is enough for the pour to end, the particle to go and the tanker to become
		// driveable.
		Engine.Run(6);
		Assert.Same(Obj("MilkTankerPlayer"), ActiveVehicle());
		Assert.False(Obj("MilkParticle").activeSelf);
	}

	[Fact]
	public void ARewardedVideoRefillsTheFuelAfterTheDialogMoves()
	{
		RunOutOfFuel();
		// The refill lands between 1.9 s and 2.1 s after the press. Until then the timer still
		// reads under 1; after it the timer holds about 100 s, fuel is no longer empty and
		// Controls is back at x = 0.
		Press("GameLogic", "buyFuelFree");
		Engine.Run(1.9f);
		Assert.True(Game.timerTime < 1);
		Engine.Run(0.2f);
		Assert.InRange(Game.timerTime, 100, 101);
		Assert.False(Game.FuelEmpty);
		Assert.Equal(0, Obj("Controls").transform.position.x);
		// Replaying and running another full 150 s lap empties the tank again. A second press must
		// trigger the refill again, which gives two log lines.
		Press("GameLogic", "replayBtn");
		Engine.Run(150);
		Press("GameLogic", "buyFuelFree");
		Engine.Run(2.1f);
		Assert.Equal(2, Count("Buy Fuel Triggered..."));
	}

	[Theory]
	[InlineData("Cancel_Video_Dialog")]
	[InlineData("SkipBuyFuel")]
	public void DecliningTheRefillEndsTheGame(string decline)
	{
		RunOutOfFuel();
		// Either way out of the refill dialog ends the game within the single frame that Press
		// runs.
		Press("GameLogic", decline);
		Assert.True(Game.overG);
		Assert.True(Obj("GameOverText").activeSelf);
		Assert.True(Script<AudioSource>("GameOverSound").isPlaying);
	}

	[Fact]
	public void AStopPlaysItsDeliveryAndShowsTheNextMarker()
	{
		Delivery(6);
		// Level 6's first marker is allLevelsArry[4]. The truck is placed on it and two frames let
		// the stop register, as in ReachStop.
		Obj("TruckPlayer").transform.position = Logic.allLevelsArry[4].transform.position;
		Engine.Frame();
		Engine.Frame();
		Assert.True(Script<AudioSource>("ReachDryportSound").isPlaying);
		Assert.True(Logic.levelCompleteBarObj.activeSelf);
		Assert.False(Logic.allLevelsArry[4].activeSelf);
		Assert.True(Logic.allLevelsArry[5].activeSelf);
		// The progress bar grows while the stop completes, reaching 1.3 to 1.6 on x after 2.5 s.
		// After 3 s more, the animation camera takes over, plays the delivery animation and resets
		// the bar to 0.
		Engine.Run(2.5f);
		Assert.InRange(Obj("LevelProBar").transform.localScale.x, 1.3f, 1.6f);
		Engine.Run(3);
		Assert.True(Obj("AnimationCamera").activeSelf);
		Assert.False(Obj("Camera").activeSelf);
		Assert.Equal("Take 001", Script<Animation>("ManMilkAnimation").playing);
		Assert.Equal(0, Obj("LevelProBar").transform.localScale.x);
		// After nine more seconds the driving camera is back, but 2 of level 6's 3 stops remain,
		// so the level is not won.
		Engine.Run(9);
		Assert.True(Obj("Camera").activeSelf);
		Assert.False(Game.winG);
	}

	[Fact]
	public void WinShowsStarsRaisesProgressAndOffersReplayNextAndMenu()
	{
		// With saved: 2 only tracks 1 and 2 are open, so winning level 2 raises trackcounter to 3
		// as well as currentLevel.
		Delivery(2, saved: 2);
		ReachStop();
		Engine.Run(4.1f);
		Assert.True(Obj("WinText").activeSelf);
		Assert.Equal(new Vector3(0, 0, 6), Obj("DialogBox").transform.position);
		Assert.All(Logic.starObjArry, star => Assert.True(star.activeSelf));
		Assert.Equal(3, PlayerPrefs.GetInt("trackcounter"));
		Assert.Equal(3, Game.currentLevel);
		// Replay restarts the same level: currentLevel drops back from 3 to 2 and the truck is the
		// active vehicle again.
		Press("GameLogic", "replayBtn");
		Engine.Frame();
		Assert.Equal(2, Game.currentLevel);
		Assert.Same(Obj("TruckPlayer"), ActiveVehicle());
		ReachStop();
		Engine.Run(4.1f);
		// Next logs the loading line for level 3 at once and switches a frame later. The tanker is
		// checked through the camera because level 3 starts with no active vehicle.
		Press("GameLogic", "NextBtn");
		Assert.Equal(1, Count("Loading Screeen of Level.............3"));
		Engine.Frame();
		Assert.Equal(3, Game.currentLevel);
		Assert.Same(Obj("MilkTankerPlayer").transform, Script<RCCCarCamera>("Camera").playerCar);
		// The main menu button loads scene 0 within the one frame that Press runs.
		Press("GameLogic", "mainMenuBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTheClockAndHelpCountsAsAPause()
	{
		Delivery(1);
		// A second press in a row does not toggle the pause off: the pause line is logged once,
		// the dialog stays at (0, 0, 6) and the clock stays frozen.
		Press("GameLogic", "pauseButton");
		Press("GameLogic", "pauseButton");
		Assert.Equal(1, Count("In**********************************"));
		Assert.Equal(new Vector3(0, 0, 6), Obj("DialogBox").transform.position);
		float left = Game.timerTime;
		// While paused, a second of engine time leaves the timer exactly where it was.
		Engine.Run(1);
		Assert.Equal(left, Game.timerTime);
		Press("GameLogic", "resumeBtn");
		Assert.Equal(-900, Obj("DialogBox").transform.position.x);
		Engine.Run(1);
		Assert.True(Game.timerTime < left - 0.9f);
		// Opening help sets pauseStatus just as the pause button does, and closing help clears it.
		Press("GameLogic", "showHelpScreen");
		Assert.Equal(0, Obj("HelpScreen").transform.position.x);
		Assert.True(Game.pauseStatus);
		Press("GameLogic", "hideHelpScreen");
		Assert.Equal(-900, Obj("HelpScreen").transform.position.x);
		Assert.False(Game.pauseStatus);
	}

	[Fact]
	public void FiveCrashesEndTheGame()
	{
		Delivery(1);
		GameObject tanker = Obj("MilkTankerPlayer");
		// Hit moves the tanker into the Wall for one frame and away for the next, giving one
		// collision per call.
		void Hit() { tanker.transform.position = Obj("Wall").transform.position; Engine.Frame(); tanker.transform.position = new Vector3(0, 10, 0); Engine.Frame(); }
		Hit();
		Hit();
		// Two Hits in a row count as one damage, so the remaining hits are spaced 0.6 s apart.
		// That makes 1 + 4 = 5 damage, which ends the game and resets damagePlayer to 0.
		Assert.Equal(1, Game.damagePlayer);
		for (int i = 0; i < 4; i++) { Engine.Run(0.6f); Hit(); }
		Assert.True(Game.overG);
		Assert.True(Obj("GameOverText").activeSelf);
		Assert.Equal(0, Game.damagePlayer);
	}

	[Fact]
	public void PedalsGearAndTiltDriveTheWheels()
	{
		Delivery(2);
		Engine.Run(2);
		// Wheels 0 and 1 are the front pair and wheels 2 and 3 the rear pair, as the torque and
		// steering checks below show.
		WheelCollider[] wheels = Script<CarController>("TruckPlayer").wheels.Select(w => w.GetComponent<WheelCollider>()).ToArray();
		// A tap is a touch held for one frame and then released. The release needs two frames
		// because a finger reads Ended for one frame and is removed on the next.
		void Tap(float x) { Input.AddTouch(x, 0); Engine.Frame(); Input.ReleaseTouches(); Engine.Frame(); Engine.Frame(); }
		// A touch at x = 0 presses the accelerator: 39 on each rear wheel and none on the front.
		Input.AddTouch(0, 0);
		Engine.Frame();
		Assert.Equal(39, wheels[2].motorTorque, 3);
		Assert.Equal(39, wheels[3].motorTorque, 3);
		Assert.Equal(0, wheels[0].motorTorque);
		Input.ReleaseTouches();
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0, wheels[2].motorTorque);
		// A touch at x = 3 brakes all four wheels with 135.
		Input.AddTouch(3, 0);
		Engine.Frame();
		Assert.All(wheels, w => Assert.Equal(135, w.brakeTorque, 3));
		Input.ReleaseTouches();
		Engine.Frame();
		Engine.Frame();
		// A tap at x = -3 shifts down, after which accelerating drives the rear wheels with -39,
		// in reverse.
		Tap(-3);
		Assert.Equal("GearDownAnimation", Script<Animation>("Gearlevel").playing);
		Input.AddTouch(0, 0);
		Engine.Frame();
		Assert.Equal(-39, wheels[2].motorTorque, 3);
		// With the steering pref set to 1, tilt steers: an acceleration x of 0.5 turns the front
		// wheel collider and its model to 10 degrees.
		PlayerPrefs.SetInt("steering", 1);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Frame();
		Assert.Equal(10, wheels[0].steerAngle, 3);
		Assert.Equal(10, wheels[0].transform.eulerAngles.y, 3);
		// Even with four-wheel drive on, a brake touch leaves the front motor torque at 0.
		Script<CarController>("TruckPlayer").isFourWheelDrive = true;
		Engine.Run(1);
		Input.AddTouch(3, 0);
		Engine.Frame();
		Assert.Equal(0, wheels[0].motorTorque);
	}

	[Fact]
	public void HudShowsTimeAndSpeed()
	{
		Delivery(2);
		// A forward speed of 4.1 shows as 13. The timer, a frame into the 150 s lap, has just
		// under 150 left and shows 149, so the display drops the fraction rather than rounding.
		Obj("TruckPlayer").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 4.1f);
		Engine.Frame();
		Assert.Equal("13", Script<UnityEngine.UI.Text>("SpeedText").text);
		Assert.Equal("149", Script<UnityEngine.UI.Text>("TimerText").text);
	}

	[Fact]
	public void SceneLifeRunsBesideTheGame()
	{
		Delivery(1);
		Assert.Equal(11.31f, Obj("Arrow").transform.eulerAngles.y, 2);
		Assert.Equal(40, Obj("BankPin").transform.localScale.x);
		Assert.Same(Script<ChangeTexture>("Billboard").texNew, Script<Renderer>("Billboard").material.mainTexture);
		Assert.True(Game.isCarShake);
		// The shake tilt is 0.5 degrees either way on z. A tilt of -0.5 reads back as 359.5
		// because Quaternion.Euler wraps angles into [0, 360).
		Assert.Contains(Obj("ShakeCar").transform.eulerAngles.z, new[] { 0.5f, 359.5f });
		float spin = Obj("Rotate").transform.eulerAngles.x, wheel = Obj("RotateW").transform.eulerAngles.z;
		Engine.Frame();
		// Each frame adds 4 degrees to Rotate's x and 2 to RotateW's z. The % 360 matches the
		// wrapped read-back, so 358 + 4 gives 2.
		Assert.Equal((spin + 4) % 360, Obj("Rotate").transform.eulerAngles.x, 3);
		Assert.Equal((wheel + 2) % 360, Obj("RotateW").transform.eulerAngles.z, 3);
		// By 0.7 s the BankPin has shrunk from scale 40 to 1 and the red light is on; 0.5 s later
		// blue has replaced it. After 0.9 s more the Walker is between x = 8 and 10, facing 180.
		Engine.Run(0.7f);
		Assert.Equal(1, Obj("BankPin").transform.localScale.x);
		Assert.True(Obj("RedLightOn").activeSelf);
		Assert.False(Obj("BlueLightOn").activeSelf);
		Engine.Run(0.5f);
		Assert.True(Obj("BlueLightOn").activeSelf);
		Assert.False(Obj("RedLightOn").activeSelf);
		Engine.Run(0.9f);
		Assert.InRange(Obj("Walker").transform.position.x, 8, 10);
		Assert.Equal(180, Obj("Walker").transform.eulerAngles.y);
		Assert.Equal(0, Obj("WalkerPoint").transform.position.x);
		Renderer shown = Script<Renderer>("ToggleObject");
		Assert.False(shown.enabled);
		// ToggleObject's renderer shows only while the tanker is on it, and this is updated frame
		// by frame.
		Obj("MilkTankerPlayer").transform.position = Obj("ToggleObject").transform.position;
		Engine.Frame();
		Assert.True(shown.enabled);
		Obj("MilkTankerPlayer").transform.position = new Vector3(0, 10, 0);
		Engine.Frame();
		Assert.False(shown.enabled);
		// After 23 s more the shake has stopped and the car no longer moves, facing 180 on y.
		Engine.Run(23);
		Assert.False(Game.isCarShake);
		Vector3 settled = Obj("ShakeCar").transform.eulerAngles;
		Engine.Run(1);
		Assert.Equal(settled, Obj("ShakeCar").transform.eulerAngles);
		Assert.Equal(180, settled.y);
	}
}
