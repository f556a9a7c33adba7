/*
 * Drives the level-selection menu through the engine host. It builds ten level buttons, each with
 * a lock child, runs one frame, then checks the stored progress, which locks are shown, the
 * interstitial log, level picking and the scene loads. A second case checks that a stored
 * ad-removal flag stops the interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void LevelSelectionOpensUnlockedLevelsAndLoadsGunSelection()
	{
		UI_LevelManager_Templete1 menu = Comp<UI_LevelManager_Templete1>("LevelManager");
		menu.gameObject.AddComponent<AudioSource>();
		Transform row = Obj("Levels").transform;
		menu.levelNumbers = new GameObject[10];
		menu.NormalImages = new Sprite[10];
		menu.missionImages = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			menu.levelNumbers[i] = Obj("Level" + (i + 1), row, typeof(Image));
			// Child 0 of each level button is its lock, and the assertions below read its active
			// state.
			Obj("Lock", menu.levelNumbers[i].transform);
			menu.NormalImages[i] = new Sprite();
			menu.missionImages[i] = new Sprite();
		}
		menu.pressedimage = Obj("Pressed");
		menu.MissionImage = Comp<Image>("MissionImage");
		menu.missiontext = Comp<Text>("MissionText");
		menu.Loading = Obj("Loading");
		menu.lockedPanel = Obj("Locked");
		menu.lockedPanel.SetActive(false);
		// A stale stored level of 4 should be reset to 1 after the first frame, and UnlockedLevel
		// should read 1 even though it was never set.
		PlayerPrefs.SetInt("level", 4);

		EngineHost.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.False(menu.levelNumbers[0].transform.GetChild(0).gameObject.activeSelf);
		Assert.True(menu.levelNumbers[1].transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Logged("showAd"));

		// Picking an unlocked level keeps the stored level, fills the mission text and image from
		// index 0, and reparents the pressed marker under that button.
		menu.GetlevelSetImage(menu.levelNumbers[0].GetComponent<Image>());
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.StartsWith("Congratulations", menu.missiontext.text);
		Assert.Same(menu.missionImages[0], menu.MissionImage.sprite);
		Assert.Same(menu.levelNumbers[0].transform, menu.pressedimage.transform.parent);
		// Level 3 is beyond the unlocked level, so picking it opens the locked panel and leaves
		// the stored level at 1.
		menu.GetlevelSetImage(menu.levelNumbers[2].GetComponent<Image>());
		Assert.True(menu.lockedPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));

		menu.OnOK();
		Assert.False(menu.lockedPanel.activeSelf);
		menu.OnBack();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		menu.OnPlay();
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionSkipsInterstitialAfterAdsRemoved()
	{
		UI_LevelManager_Templete1 menu = Comp<UI_LevelManager_Templete1>("LevelManager");
		menu.levelNumbers = new[] { Obj("Level1") };
		Obj("Lock", menu.levelNumbers[0].transform);
		PlayerPrefs.SetInt("removeAds", 1);
		PlayerPrefs.SetInt("UnlockedLevel", 1);
		EngineHost.Step();
		Assert.False(Logged("showAd"));
	}
}
