// Stand-in for the ConsoliAds ad service: prints each call. A rewarded video plays at once and
// raises the completed event. The addresses and e-mail are placeholder settings.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();
	public static event Action onRewardedVideoAdCompletedEvent;
	public string supportEmail = "support@example.com";
	public string rateUsURL = "https://example.com/rate";
	public string moreFunURL = "https://example.com/more";

	internal static void ClearEvents() { onRewardedVideoAdCompletedEvent = null; }

	public void ShowBanner(int scene) { Console.WriteLine("Ads: ShowBanner " + scene); }
	public void HideBanner() { Console.WriteLine("Ads: HideBanner"); }
	public void ShowInterstitial(int scene) { Console.WriteLine("Ads: ShowInterstitial " + scene); }
	public void LogScreen(string screen) { Console.WriteLine("Ads: LogScreen " + screen); }
	public void LogEvent(string category, string scene, string action, int value) { Console.WriteLine("Ads: LogEvent " + category + "/" + scene + "/" + action); }
	public string RateUsURL() { return rateUsURL; }
	public string MoreFunURL() { return moreFunURL; }

	public void ShowRewardedVideo(int scene)
	{
		Console.WriteLine("Ads: ShowRewardedVideo " + scene + ", watched");
		onRewardedVideoAdCompletedEvent?.Invoke();
	}
}
