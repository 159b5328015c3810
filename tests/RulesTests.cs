/*
 * Checks game rules through the shared GameTest helpers: stars earned from driving time, saved
 * progress after a win, and pause halting a timed cutscene. Each test sets up a level, advances
 * Engine time, presses controls, then inspects state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	[Theory]
	[InlineData(2, 100, 2)]
	[InlineData(2, 130, 1)]
	[InlineData(2, 142, 0)]
	[InlineData(3, 216, 0)]
	public void StarsComeFromTheSecondsLeft(int scene, float driving, int stars)
	{
		if (scene == 3) PoliceBus(1); else Delivery(2);
		Engine.Run(driving);
		// Scene 3 wins by pressing gameWin directly; the delivery scene reaches its stop, then
		// runs 4.1 more seconds.
		if (scene == 3) Press("Controlls", "gameWin"); else { ReachStop(); Engine.Run(4.1f); }
		Assert.True(Game.winG);
		GameObject[] starObjArry = scene == 3 ? Script<Controlls>("Controlls").starObjArry : Script<GameLogicScript>("GameLogic").starObjArry;
		Assert.Equal(stars, starObjArry.Count(star => star.activeSelf));
	}

	[Theory]
	[InlineData(3, 2, 3)]
	[InlineData(3, 6, 6)]
	[InlineData(10, 10, 10)]
	public void SavedProgressRisesByAtMostOnePerWinUpToTen(int level, int saved, int after)
	{
		PlayerPrefs.SetInt("trackcounter", saved);
		PoliceBus(level);
		Press("Controlls", "gameWin");
		// Examples: saved 2 at level 3 becomes 3; saved 6 stays 6; saved 10 stays 10.
		Assert.Equal(after, PlayerPrefs.GetInt("trackcounter"));
		Assert.Equal(level + 1, Game.currentLevel);
		// NextButton is hidden only after level 10.
		Assert.Equal(level == 10, !Obj("NextButton").activeSelf);
	}

	[Fact]
	public void PausingFreezesTheTimedCutscene()
	{
		PoliceBus(8);
		Press("Controlls", "pauseButton");
		Engine.Run(6);
		Assert.False(Obj("FireFlame").activeSelf);
		Press("Controlls", "resumeBtn");
		// Six paused seconds leave FireFlame off, while 4.1 unpaused seconds turn it on.
		Engine.Run(4.1f);
		Assert.True(Obj("FireFlame").activeSelf);
	}
}
