/*
 * Checks that the ad hooks of the component on the "MoPub" object call MoPubAds for the banner and
 * for each of three interstitial units, in the order called.
 */
using UnityEngine;
using Xunit;

public class AdsTests : HostTest
{
	[Fact]
	public void TestHooksReachBannerAndEachInterstitialUnit()
	{
		MopubTestingScript m = Comp<MopubTestingScript>("MoPub");
		EngineHost.Step();
		m.createBanner();
		m.destroyBanner();
		string[] units = { "interstitial-on-start", "interstitial-on-selection", "interstitial-on-gameplay-end" };
		foreach (string unit in units)
		{
			m.loadInterstitial(unit);
			m.showInterstitial(unit);
		}
		// Only log lines starting with MoPubAds are compared, and Assert.Equal needs the same
		// entries in the same order, so an extra, missing or reordered call fails.
		Assert.Equal(new[] { "MoPubAds.showLogs True", "MoPubAds.initBanner banner TopLeft", "MoPubAds.destroyBanner",
			"MoPubAds.loadAd interstitial-on-start", "MoPubAds.showAd interstitial-on-start",
			"MoPubAds.loadAd interstitial-on-selection", "MoPubAds.showAd interstitial-on-selection",
			"MoPubAds.loadAd interstitial-on-gameplay-end", "MoPubAds.showAd interstitial-on-gameplay-end" },
			Log.FindAll(s => s.StartsWith("MoPubAds")));
	}
}
