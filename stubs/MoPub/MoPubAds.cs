// Stand-in for the MoPub ads plugin: every call only logs what it would do.
using UnityEngine;

public enum MoPubAdPosition
{
	TopLeft
}

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitial-on-start";
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static string _locMainMenuScene = "main-menu";
	public static string _locSelectionScene = "selection";
	public static string _locGameOver = "game-over";

	public static void showLogs(bool show)
	{
		Debug.Log("MoPubAds.showLogs " + show);
	}

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position);
	}

	public static void hideBanner()
	{
		Debug.Log("MoPubAds.hideBanner");
	}

	public static void destroyBanner()
	{
		Debug.Log("MoPubAds.destroyBanner");
	}

	public static void loadAd(string adUnitId)
	{
		Debug.Log("MoPubAds.loadAd " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Debug.Log("MoPubAds.showAd " + adUnitId);
	}
}
