/*
 * Checks the main menu and track selection scenes by sending button messages to MainObject and
 * Selection, pressing keys and reloading scenes. The tests then read the active dialogs, the
 * loaded level, saved PlayerPrefs and the printed ad, URL and log lines. The GameTest constructor
 * has already loaded the menu once, and that load counts as the first visit for the rating prompt.
 * TrackSelectionTests reaches selection through Open, which stores the saved progress first so the
 * lock icons reflect it.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Each reload of scene 0 counts as one more menu visit.
	/// </summary>
	static void Visit() { Engine.LoadLevel(0); Engine.Frame(); }

	[Fact]
	public void MenuOpensAndEveryThirdVisitAsksForARating()
	{
		Assert.Equal(2, Count("Ads: LogScreen MainMenu Screen"));
		Assert.Equal(1, Count("Ads: ShowBanner 0"));
		Assert.True(Count("Ads: ShowInterstitial 0") >= 1);
		Assert.False(Obj("RateUsDialog").activeSelf);
		Visit();
		Assert.False(Obj("RateUsDialog").activeSelf);
		// The third visit, counting the constructor's, opens the rating dialog. While the dialog
		// is up, the race button does not leave the menu.
		Visit();
		Assert.True(Obj("RateUsDialog").activeSelf);
		Press("MainObject", "RaceBtnUp");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RaceOpensTrackSelectionOnce()
	{
		// Two messages before a single frame still load selection once and log once, so a double
		// tap cannot start two loads.
		GameObject.Find("MainObject").SendMessage("RaceBtnUp");
		GameObject.Find("MainObject").SendMessage("RaceBtnUp");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Count("RaceButtonUp"));
	}

	[Fact]
	public void FreePlayGoesStraightToTheGameAndCareerToSelection()
	{
		// Mode 1 is free play and loads the game scene (2) directly; mode 2 is career and goes to
		// selection (1).
		Press("MainObject", "SelectModeUp", 1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Game.gameFreeMode);
		Engine.Run(2);
		// A timer of exactly 300 after 2 s shows that the free-play timer does not count down.
		Assert.Equal(300, Game.timerTime);
		Press("GameLogic", "mainMenuBtn");
		Engine.Frame();
		Press("MainObject", "SelectModeUp", 2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Game.gameFreeMode);
		Assert.Equal(2, Game.selectedMode);
	}

	[Fact]
	public void HelpUpdateAndModeScreensGiveTheMenuBack()
	{
		Press("MainObject", "HelpBtnUp");
		Assert.True(Obj("HelpScreen").activeSelf);
		Press("MainObject", "HideHelpScreen");
		Assert.False(Obj("HelpScreen").activeSelf);
		// For each close button, MoreFun is tried with the help screen up, which opens nothing,
		// and again after closing, which opens the page. That gives two opens in all.
		foreach (string close in new[] { "HideUpdateScreen", "HideModeScreen" })
		{
			Press("MainObject", "HelpBtnUp");
			Press("MainObject", "MoreFun");
			Press("MainObject", close);
			Press("MainObject", "MoreFun");
		}
		Assert.Equal(2, Count("OpenURL https://example.com/more"));
	}

	[Fact]
	public void AndroidBackKeyAsksBeforeQuitting()
	{
		// Escape is ignored unless the platform is Android. There it opens the exit dialog, No
		// closes the dialog and Yes quits.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(Obj("ExitDialog").activeSelf);
		Application.platform = RuntimePlatform.Android;
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Obj("ExitDialog").activeSelf);
		Press("MainObject", "NoButtonUp");
		Assert.False(Obj("ExitDialog").activeSelf);
		Assert.False(Engine.Quit);
		Press("MainObject", "YesButtonUp");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void FeedbackOpensAMailWithTheEscapedSubject()
	{
		Press("MainObject", "SendEmail");
		Assert.Equal(1, Count("OpenURL mailto:support@example.com?subject=Feeback&body=\n"));
	}

	[Fact]
	public void RateUsOpensTheRatingPageAndSavesTheDate()
	{
		// With argument 0 the page opens and a RatingDate is saved. Two visits later the dialog
		// shows again, and argument 1 opens the page and closes the dialog.
		Press("MainObject", "RateUsBtn", 0);
		Assert.Equal(1, Count("OpenURL https://example.com/rate"));
		Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
		Visit();
		Visit();
		Assert.True(Obj("RateUsDialog").activeSelf);
		Press("MainObject", "RateUsBtn", 1);
		Assert.Equal(2, Count("OpenURL https://example.com/rate"));
		Assert.False(Obj("RateUsDialog").activeSelf);
		Visit();
		Visit();
		Visit();
		// hideRateUs closes the dialog, and after that the race button reaches selection.
		Press("MainObject", "hideRateUs");
		Assert.False(Obj("RateUsDialog").activeSelf);
		Press("MainObject", "RaceBtnUp");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreFunOpensOnlyWhileTheMenuIsEnabled()
	{
		Press("MainObject", "MoreFun");
		Press("MainObject", "HelpBtnUp");
		Press("MainObject", "MoreFun");
		Assert.Equal(1, Count("OpenURL https://example.com/more"));
	}

	[Fact]
	public void RemoveAdsIsUnpaidUntilAPurchaseCompletes()
	{
		// Remove Ads reports not bought until the purchase message arrives. The second remove_ads
		// does not hide the banner again, and the unlock is stored through PlayerPrefsX.
		Press("MainObject", "RemoveAdsUp");
		Assert.Equal(1, Count("not bought"));
		Assert.Equal(0, Count("HideBanner"));
		Press("MainObject", "remove_ads");
		Press("MainObject", "remove_ads");
		Assert.Equal(1, Count("HideBanner"));
		Assert.True(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));
		Press("MainObject", "RestoreBtnUp");
		Assert.Equal(1, Count("Restore_Btn"));
	}

	[Fact]
	public void LeavingTheAppLogsTheExitInEachScene()
	{
		// One pause message in the menu logs exits under both the main menu and final scene names.
		GameObject.Find("MainObject").SendMessage("OnApplicationPause", true);
		Assert.Equal(1, Count("ExitGame/MainMenuScene"));
		Assert.Equal(1, Count("ExitGame/FinalScene"));
		Press("MainObject", "RaceBtnUp");
		Engine.Frame();
		GameObject.Find("Selection").SendMessage("OnApplicationPause", true);
		Assert.Equal(1, Count("ExitGame/SelectionScene"));
	}
}

public class TrackSelectionTests : GameTest
{
	/// <summary>
	/// Stores progress before loading the menu, so selection draws its locks from it.
	/// </summary>
	static void Open(int saved)
	{
		PlayerPrefs.SetInt("trackcounter", saved);
		Engine.LoadLevel(0);
		Engine.Frame();
		Press("MainObject", "RaceBtnUp");
		Engine.Frame();
	}

	[Fact]
	public void FreshInstallOpensOnlyTrackOne()
	{
		Press("MainObject", "RaceBtnUp");
		Engine.Frame();
		Assert.False(Obj("Lock1").activeSelf);
		for (int i = 2; i <= 10; i++) Assert.True(Obj("Lock" + i).activeSelf);
		Open(4);
		// Tracks above the saved count stay locked: with 4 saved, Lock5 to Lock10 show.
		for (int i = 2; i <= 10; i++) Assert.Equal(i > 4, Obj("Lock" + i).activeSelf);
	}

	[Fact]
	public void OpenTrackLoadsTheGameAtThatLevel()
	{
		Open(3);
		// Track 5 is locked with 3 saved, so pressing it starts nothing. Once track 2 starts
		// loading, the press on track 1 is ignored and StoryBoard2 stays.
		Press("Selection", "SelectTrack", 5);
		Assert.False(Obj("BackLoading").activeSelf);
		Press("Selection", "SelectTrack", 2);
		Press("Selection", "SelectTrack", 1);
		Assert.True(Obj("StoryBoard2").activeSelf);
		Assert.False(Obj("StoryBoard1").activeSelf);
		Assert.True(Obj("BackLoading").activeSelf);
		// The loading bar is at 8 to 10 after 1 s, and between 1 s and 1.5 s the game scene
		// replaces selection at the chosen level.
		Engine.Run(1);
		Assert.InRange(Obj("LoadingBarUpper").transform.localScale.x, 8, 10);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Run(0.5f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, Game.currentLevel);
	}

	[Fact]
	public void BackButtonAndBackKeyReturnToTheMenu()
	{
		Open(1);
		Press("Selection", "BackButton");
		Assert.Equal(0, Application.loadedLevel);
		Open(1);
		// The Escape key goes back to the menu just as the back button does.
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}
}
