/*
 * Tests FinalSceneScript, the end-of-level panel. Panel writes levelState, level and UnlockedLevel
 * to PlayerPrefs, builds the panel, and steps once so the start logic reads them. The tests check
 * progress unlocking, the gameCount-driven rating prompt, ads and the remove-ads purchase, and
 * which scene each button loads: BoatScene for even levels and BeachScene for odd ones.
 */
using UnityEngine;
using Xunit;

public class EndOfLevelTests : HostTest
{
	/// <summary>
	/// unlocked defaults to 0, below any level used, so it shows that only completing the highest
	/// unlocked level raises it.
	/// </summary>
	FinalSceneScript Panel(string state, int level, int unlocked = 0)
	{
		PlayerPrefs.SetString("levelState", state);
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		Application.platform = RuntimePlatform.Android;
		GameObject cam = Obj("Camera", null, typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		FinalSceneScript f = Comp<FinalSceneScript>("Final");
		f.PH = f.gameObject.AddComponent<PurchaseHandler>();
		f.CompleteText = Obj("Complete"); f.overText = Obj("Over"); f.next = Obj("Next"); f.restart = Obj("Restart");
		f.RateUs = Obj("RateUs"); f.GameOver = Obj("GameOver"); f.Loading = Obj("Loading"); f.removeAds = Obj("RemoveAds");
		// Next is placed at (1, 0, 0) so tests can see restart moved into its place when next is
		// hidden.
		f.next.transform.position = Vector3.right;
		f.RateUs.SetActive(false);
		EngineHost.Step();
		return f;
	}

	[Fact]
	public void CompletingHighestLevelUnlocksNextAndButtonsLoadScenes()
	{
		PlayerPrefs.SetInt("gameCount", 1);
		// Completing level 3 with 3 unlocked raises UnlockedLevel to 4 and gameCount from 1 to 2,
		// and logs the end-of-gameplay interstitial.
		FinalSceneScript f = Panel("completed", 3, 3);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("gameCount"));
		Assert.True(f.GameOver.activeSelf && f.CompleteText.activeSelf && f.next.activeSelf && f.removeAds.activeSelf);
		Assert.False(f.RateUs.activeSelf);
		Assert.True(Logged("showAd interstitial-on-gameplay-end"));
		// Next sets level to 4 and loads BoatScene. Each of the three button actions plays one
		// one-shot on the main camera.
		f.nextButtonAction();
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal("BoatScene", Application.loadedLevelName);
		Assert.True(f.Loading.activeSelf);
		f.mainmeuButtonAction();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		f.reloadAction();
		Assert.Equal("BoatScene", Application.loadedLevelName);
		Assert.Equal(3, Camera.main.GetComponent<AudioSource>().oneShots.Count);
		f.RemveAdsClick();
		Assert.True(Logged("Purchase removeAds"));
		// Unpaid, the remove-ads button still shows on a later panel.
		Assert.True(Panel("completed", 4).removeAds.activeSelf);
	}

	[Fact]
	public void FailedLevelShowsOverTextHidesNextAndKeepsProgress()
	{
		// A failed level 5 keeps UnlockedLevel at 6, hides next, moves restart to next's position,
		// and reloads BeachScene.
		FinalSceneScript f = Panel("falied", 5, 6);
		Assert.True(f.overText.activeSelf);
		Assert.False(f.next.activeSelf || f.CompleteText.activeSelf);
		Assert.Equal(Vector3.right, f.restart.transform.position);
		Assert.Equal(6, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(Logged("showAd"));
		f.reloadAction();
		Assert.Equal("BeachScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelTenWrapsToOneAndHidesNext()
	{
		// At level 10 nothing more unlocks, and next is hidden with restart in its place.
		FinalSceneScript f = Panel("completed", 10, 10);
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.False(f.next.activeSelf);
		Assert.Equal(Vector3.right, f.restart.transform.position);
	}

	[Fact]
	public void EveryThirdCompletionAsksForRatingUnlessRated()
	{
		// From a gameCount of 2 a completion shows RateUs instead of GameOver and leaves the count
		// at 1. A stored "rated" answer suppresses the prompt.
		PlayerPrefs.SetInt("gameCount", 2);
		FinalSceneScript f = Panel("completed", 1, 5);
		Assert.True(f.RateUs.activeSelf);
		Assert.False(f.GameOver.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("gameCount"));
		PlayerPrefs.SetInt("gameCount", 2);
		PlayerPrefs.SetString("rateUsDialog", "rated");
		f = Panel("completed", 1, 5);
		Assert.False(f.RateUs.activeSelf);
		Assert.True(f.GameOver.activeSelf);
	}

	[Fact]
	public void PaidRemoveAdsHidesButtonAndInterstitialOnLaterPanels()
	{
		FinalSceneScript f = Panel("falied", 2);
		// The paid purchase stores removeAds = 1. After that the next panel hides the button and
		// shows no ad, so exactly one showAd is logged.
		f.PH.storeAnswersPaid = true;
		f.RemveAdsClick();
		Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));
		f = Panel("completed", 2);
		Assert.False(f.removeAds.activeSelf);
		Assert.Single(Log, m => m.Contains("showAd"));
	}
}
