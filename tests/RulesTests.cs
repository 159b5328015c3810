using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	[Theory]
	[InlineData(100, 2)]
	[InlineData(130, 1)]
	[InlineData(142, 0)]
	public void StarsComeFromTheSecondsLeft(float driving, int stars)
	{
		Delivery(2);
		Engine.Run(driving);
		ReachStop();
		Engine.Run(4.1f);
		Assert.True(Game.winG);
		Assert.Equal(stars, Script<GameLogicScript>("GameLogic").starObjArry.Count(star => star.activeSelf));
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
		Assert.Equal(after, PlayerPrefs.GetInt("trackcounter"));
		Assert.Equal(level + 1, Game.currentLevel);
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
		Engine.Run(4.1f);
		Assert.True(Obj("FireFlame").activeSelf);
	}
}
