// Stands in for the ConsoliAds ad SDK and its utilities: there is no ad network here, so each
// call logs what it would show; a rewarded video counts as watched to its end.
using System;
using UnityEngine;

namespace ConsoliDLL
{
	/// <summary>GameManager's using names this namespace; nothing in it is called.</summary>
	public static class NamespaceMarker { }
}

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public static event Action onRewardedVideoAdCompletedEvent;

	public void ShowInterstitial(int sceneIndex) { Debug.Log("Ad stand-in: interstitial " + sceneIndex); }

	internal static void RewardedVideoCompleted()
	{
		Debug.Log("Ad stand-in: rewarded video");
		if (onRewardedVideoAdCompletedEvent != null) onRewardedVideoAdCompletedEvent();
	}
}

public static class ConsoliGSSUtills
{
	public static void showBanner() { Debug.Log("Ad stand-in: banner shown"); }
	public static void hideBanner() { Debug.Log("Ad stand-in: banner hidden"); }
	public static void showExitAd() { Debug.Log("Ad stand-in: exit ad"); }
	public static void logScreen(string screenName) { Debug.Log("Ad stand-in: screen " + screenName); }
	public static void showRewardedVideo() { ConsoliAds.RewardedVideoCompleted(); }
	public static void showAd(int sceneIndex) { ConsoliAds.Instance.ShowInterstitial(sceneIndex); }
	public static void sendFeedbackEmail() { Debug.Log("Ad stand-in: feedback e-mail"); }
	public static void openRateApp() { Debug.Log("Ad stand-in: rate the app"); }
}
