/*
 * Plays the police bus scene (3), entered through PoliceBus, which sets currentLevel and loads the
 * scene directly. The tests drive it with messages to Controlls, moved wheels and vehicles, and
 * engine time. Most tests first wait about 2.1 s, the length of the opening story board, before
 * anything reacts to the player. ReachDryPort puts both tracked wheels on the DryPort marker,
 * which starts the level's arrival sequence. The tests then check cutscene cameras, figure
 * animations, fuel, timers, the win and game over dialogs, and values on Controlls and
 * GameManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoliceBusTests : GameTest
{
	static Controlls Controls { get { return Script<Controlls>("Controlls"); } }

	/// <summary>
	/// Both wheels have to be inside the marker; one wheel alone keeps the barrier up, as
	/// BothWheelsInTheDryPortFillTheCompleteBar shows.
	/// </summary>
	static void ReachDryPort()
	{
		Engine.Run(2.1f);
		Obj("WheelFL").transform.position = Obj("WheelRR").transform.position = Obj("DryPort").transform.position;
		Engine.Frame();
	}

	[Fact]
	public void EachLevelSetsUpItsVehicleHintsStoryAndCutscenes()
	{
		// Level 1 uses the bus with the siren off and life 230. Level 7 switches to the car bunker
		// with life 230 / 7, and level 4 shows neither vehicle.
		PoliceBus(1);
		Assert.True(Obj("BusPlayer").activeSelf);
		Assert.False(Obj("CarBunkerPlayer").activeSelf);
		Assert.False(Obj("PoliceAlarmOn").activeSelf);
		Assert.True(Obj("PoliceAlarmOFF").activeSelf);
		Assert.True(Obj("StoryBoard1").activeSelf);
		Assert.Equal(230, Game.life);
		// The story board goes after 2.1 s and the accelerator hint shows, followed a second later
		// by the transmission hint.
		Engine.Run(2.1f);
		Assert.False(Obj("StoryBoard1").activeSelf);
		Assert.True(Obj("ToturialAcc").activeSelf);
		Assert.False(Obj("ToturialTransmision").activeSelf);
		Engine.Run(1);
		Assert.True(Obj("ToturialTransmision").activeSelf);
		PoliceBus(7);
		Assert.True(Obj("CarBunkerPlayer").activeSelf);
		Assert.Equal(230f / 7, Game.life);
		Assert.False(Obj("BusPlayer").activeSelf);
		PoliceBus(10);
		Assert.Equal(new Vector3(164, 0.999f, 412), Obj("CarBunkerPlayer").transform.position);
		PoliceBus(4);
		Assert.False(Obj("CarBunkerPlayer").activeSelf || Obj("BusPlayer").activeSelf);
		// Level 8 opens on the animation camera. The flame is up by 4.1 s, then a second later the
		// smoke follows and the driving camera is back.
		PoliceBus(8);
		Assert.True(Obj("AnimationCamera").activeSelf);
		Assert.Equal(new Vector3(1064, 1, -81), Obj("BusPlayer").transform.position);
		Engine.Run(4.1f);
		Assert.True(Obj("FireFlame").activeSelf);
		Assert.False(Obj("SmokeParticles").activeSelf);
		Engine.Run(1);
		Assert.True(Obj("SmokeParticles").activeSelf);
		Assert.True(Obj("Camera").activeSelf);
		// In level 9 Figure7 runs along its path at once while Figure8 waits. By 11.6 s Figure8
		// idles and the driving camera is back.
		PoliceBus(9);
		Assert.True(Obj("Figure7").GetComponent<splineMove>().enabled);
		Assert.Equal("run soldier", Script<Animation>("Figure7").playing);
		Assert.False(Obj("Figure8").GetComponent<splineMove>().enabled);
		Engine.Run(11.6f);
		Assert.Equal("idle soldier", Script<Animation>("Figure8").playing);
		Assert.True(Obj("Camera").activeSelf);
		// In level 5, every figure in prison_And_Police_Array fires once the story board is over.
		PoliceBus(5);
		Engine.Run(2.1f);
		Assert.All(Controls.prison_And_Police_Array, figure => Assert.Equal("Fire", figure.GetComponent<Animation>().playing));
	}

	[Fact]
	public void PedalsGearsCamerasAndSwitchesAnswer()
	{
		PoliceBus(1);
		Engine.Run(3.1f);
		// Opening the settings dialog hides the accelerator hint.
		Press("Controlls", "settingDialog");
		Assert.False(Obj("ToturialAcc").activeSelf);
		Press("Controlls", "AccelDown");
		Assert.True(Controls.isAccelEnabled);
		Press("Controlls", "AccelUp");
		Press("Controlls", "BreakDown");
		Assert.False(Controls.isAccelEnabled);
		Assert.True(Controls.isBreakEnabled);
		Press("Controlls", "BreakUp");
		// Reverse means accelerating with drive off: it clears brake and drive and sets accel.
		Press("Controlls", "ReverseDown");
		Assert.False(Controls.isBreakEnabled);
		Assert.False(Controls.isDriveEnabled);
		Assert.True(Controls.isAccelEnabled);
		Press("Controlls", "ReverseUp");
		// DriveForward toggles between the Forward and BackWord indicators.
		Press("Controlls", "DriveForward");
		Assert.True(Controls.isDriveEnabled && Obj("Forward").activeSelf && !Obj("BackWord").activeSelf);
		Press("Controlls", "DriveForward");
		Assert.True(!Controls.isDriveEnabled && !Obj("Forward").activeSelf && Obj("BackWord").activeSelf);
		for (int i = 1; i <= 3; i++)
		{
			// The i-th press enables only camera i - 1 of the three.
			Press("Controlls", "SetCurrentCamera");
			Assert.Equal(new[] { i == 1, i == 2, i == 3 }, Controls.cameraArray.Select(c => c.GetComponent<Camera>().enabled));
		}
		// Switchuser toggles between tilt steering, with WheelRotate on, and the Manual buttons.
		Press("Controlls", "Switchuser");
		Assert.True(Script<WheelRotate>("CarPlayer").enabled);
		Assert.False(Obj("Manual").activeSelf);
		Press("Controlls", "Switchuser");
		Assert.False(Script<WheelRotate>("CarPlayer").enabled);
		Assert.True(Obj("Manual").activeSelf);
		// right stays set after left is pressed and released, because leftup clears only left.
		Press("Controlls", "left");
		Press("Controlls", "right");
		Press("Controlls", "leftup");
		Assert.True(Game.right && !Game.left);
		Controls.MyCameraSetting(12, 4);
		Assert.Equal((12f, 4f), (Script<RCCCarCamera>("Camera").distance, Script<RCCCarCamera>("Camera").height));
		// While paused, AccelDown is ignored.
		Press("Controlls", "pauseButton");
		Press("Controlls", "AccelDown");
		Assert.False(Controls.isAccelEnabled);
	}

	[Fact]
	public void SirenFlashesTheRouterLightsWhileOn()
	{
		PoliceBus(2);
		// AlarmOffUp turns the siren on: a looping sound, the router lights flag and the on icon.
		Press("Controlls", "AlarmOffUp");
		AudioSource siren = Script<AudioSource>("SirenSound");
		Assert.True(siren.isPlaying && siren.loop && Game.routerLightStatus);
		Assert.True(Obj("PoliceAlarmOn").activeSelf);
		// The lights alternate every 0.5 s: red by 0.6 s and blue by 1.1 s. AlarmOnUp then stops
		// the sound and both lights.
		Engine.Run(0.6f);
		Assert.True(Obj("RouterRedLight").activeSelf);
		Assert.False(Obj("RouterBlueLight").activeSelf);
		Engine.Run(0.5f);
		Assert.True(Obj("RouterBlueLight").activeSelf);
		Assert.False(Obj("RouterRedLight").activeSelf);
		Press("Controlls", "AlarmOnUp");
		Engine.Run(1);
		Assert.False(siren.isPlaying || Obj("RouterBlueLight").activeSelf || Obj("RouterRedLight").activeSelf);
		Assert.True(Obj("PoliceAlarmOFF").activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FuelRunsOutThenRefillsFreeOrEndsTheGame(bool refill)
	{
		// Level 2's fuel warning is sounding by 191 s. By 219.1 s the refill dialog is shown and
		// timeScale 0 has stopped the clock.
		PoliceBus(2);
		Engine.Run(191);
		Assert.True(Script<AudioSource>("FuelSound").isPlaying);
		Engine.Run(28.1f);
		Assert.Equal(new Vector3(0.52f, 0.08f, 6), Obj("FuelRunout").transform.position);
		Assert.Equal(0, Time.timeScale);
		// SkipBuyFuel ends the game. buyFuelFree moves the dialog off to x = -8 and puts the timer
		// back at about 220 s.
		Press("Controlls", refill ? "buyFuelFree" : "SkipBuyFuel");
		Assert.Equal(!refill, Game.overG && Obj("GameOverText").activeSelf);
		if (refill) Assert.Equal(-8, Obj("FuelRunout").transform.position.x);
		if (refill) Assert.InRange(Game.timerTime, 220, 221.5f);
	}

	[Fact]
	public void BothWheelsInTheDryPortFillTheCompleteBar()
	{
		PoliceBus(3);
		Engine.Run(2.1f);
		// With only one wheel inside, the barrier stays up.
		Obj("WheelFL").transform.position = Obj("DryPort").transform.position;
		Engine.Frame();
		Assert.True(Obj("barreer").activeSelf);
		ReachDryPort();
		Assert.False(Obj("barreer").activeSelf);
		// Only the third parked car shows, matching level 3, as its 1-based position confirms.
		Assert.Equal(new[] { 3 }, Controls.carParkingArry.Select((car, i) => (car, i)).Where(p => p.car.activeSelf).Select(p => p.i + 1));
		Assert.True(Obj("LevelCompleteBar").activeSelf);
		Engine.Run(1);
		// The bar grows on x only, reaching 1.1 to 1.2 after 1 s, and the timer and steering stop.
		Assert.InRange(Obj("LevelCompleteBar").transform.localScale.x, 1.1f, 1.2f);
		Assert.Equal(1.2f, Obj("LevelCompleteBar").transform.localScale.y);
		Assert.False(Game.startTimer || Game.steeringStatus);
	}

	[Fact]
	public void CutsceneHandsControlBackWhenAFigureMeetsThePlayer()
	{
		PoliceBus(1);
		// Arrival in level 1 cuts to the animation camera, and a second later Figure0 walks its
		// path. Moving the bus onto Figure0 returns the driving camera and steering within 0.1 s.
		ReachDryPort();
		Assert.True(Obj("AnimationCamera").activeSelf);
		Assert.Equal(new Vector3(650, 6.36f, 734.5f), Obj("AnimationCamera").transform.position);
		Engine.Run(1.1f);
		Assert.Equal("walk solldier", Script<Animation>("Figure0").playing);
		Assert.True(Obj("Figure0").GetComponent<splineMove>().enabled);
		Obj("BusPlayer").transform.position = Obj("Figure0").transform.position;
		Engine.Run(0.1f);
		Assert.True(Obj("Camera").activeSelf);
		Assert.False(Obj("AnimationCamera").activeSelf);
		Assert.True(Game.steeringStatus);
	}

	[Fact]
	public void LevelFiveShootOutWinsAndNextOpensLevelSix()
	{
		// With 5 saved, winning level 5 raises trackcounter to 6. The shoot-out ends in a win
		// about 25 s after arrival, and Next starts level 6 with the bus at its starting position.
		PlayerPrefs.SetInt("trackcounter", 5);
		PoliceBus(5);
		ReachDryPort();
		Engine.Run(1.1f);
		Assert.Equal("run soldier", Script<Animation>("Figure16").playing);
		Assert.Equal("Fire", Script<Animation>("Figure0").playing);
		Engine.Run(24);
		Assert.True(Game.winG);
		Assert.True(Obj("WinText").activeSelf);
		Assert.All(Controls.starObjArry, star => Assert.True(star.activeSelf));
		Assert.Equal(6, PlayerPrefs.GetInt("trackcounter"));
		Press("Controlls", "NextBtn");
		Engine.Run(6);
		Assert.Equal(6, Game.currentLevel);
		Assert.Equal(new Vector3(1095, 1, 360), Obj("BusPlayer").transform.position);
	}

	[Fact]
	public void GameOverPauseHelpReplayAndMenu()
	{
		PoliceBus(2);
		// Damage of 5 ends the game on the next frame and resets damage to 0. After that the
		// pedals do nothing until replay.
		Game.damagePlayer = 5;
		Engine.Frame();
		Assert.True(Game.overG && Obj("GameOverText").activeSelf);
		Assert.Equal(0, Game.damagePlayer);
		Press("Controlls", "AccelDown");
		Assert.False(Controls.isAccelEnabled);
		Press("Controlls", "replayBtn");
		Engine.Frame();
		Assert.Equal(2, Game.currentLevel);
		Assert.False(Game.gameoverStatus);
		// Pause stops time and hides the map camera. Resume and hide move the dialogs off to x =
		// -8, not the delivery scene's -900.
		Press("Controlls", "pauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new Vector3(0, 0, 6), Obj("DialogBox").transform.position);
		Assert.False(Obj("MapCamera").activeSelf);
		Press("Controlls", "resumeBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(-8, 0, 6), Obj("DialogBox").transform.position);
		Press("Controlls", "showHelpScreen");
		Assert.Equal(new Vector3(0, 0, 6), Obj("HelpScreen").transform.position);
		Press("Controlls", "hideHelpScreen");
		Assert.Equal(new Vector3(-8, 0, 6), Obj("HelpScreen").transform.position);
		Press("Controlls", "mainMenuBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadCarsNotifiesAndHoldsThePlayForThreeSeconds()
	{
		PoliceBus(2);
		// Loading a car hides the luggage, plays the box sound and holds play for about 3 s
		// through pauseStatus.
		Press("Controlls", "loadCars", 1);
		Assert.False(Obj("Luguage").activeSelf);
		Assert.True(Script<AudioSource>("BoxSound").isPlaying);
		Assert.True(Game.pauseStatus);
		Engine.Run(3.1f);
		Assert.False(Game.pauseStatus);
	}
}
