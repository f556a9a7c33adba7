/*
 * Checks that progress kept in PlayerPrefs outlives a simulated restart and that the button helper
 * loads, wraps and restarts levels. Relaunch resets the host but keeps
 * Application.persistentDataPath, so the next launch reads back what was saved there. After the
 * reset, GameManager.isActive is false until the next step. GameConstants and GameConstantsss are
 * checked side by side for ad removal and for Reset.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : HostTest
{
	[Fact]
	public void EachStartRaisesGameCountAndRatingSurvivesRestart()
	{
		// Rateus followed by the first step gives a game count of 1.
		GameManager.instance.Rateus();
		EngineHost.Step();
		Assert.Equal(1, GameManager.instance.GameCounter);

		Relaunch();
		Assert.False(GameManager.isActive);
		// This step brings the manager back, and the count read back from gamecountkey rises to 2
		// on the next step.
		EngineHost.Step();
		GameManager manager = GameManager.instance;
		EngineHost.Step();
		Assert.Equal(2, manager.GameCounter);
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		Assert.Equal(2, PlayerPrefs.GetInt("gamecountkey"));
	}

	static void Relaunch()
	{
		// Reset replaces the data path, so restoring it points the new launch at the same saved
		// data.
		string saved = Application.persistentDataPath;
		EngineHost.Reset();
		Application.persistentDataPath = saved;
	}

	[Fact]
	public void DisableAdsSavesItsKeyRestoreCheckAndResetAsWritten()
	{
		GameConstants.DisableAds();
		Assert.False(GameConstants.isAdsEnabled);
		// Restore stays enabled until the "unlocked" pref is 1, even with ads disabled.
		Assert.False(GameConstants.isRestoreButtonDisabled());
		GameConstantsss.DisableAds();
		Relaunch();
		// The key written by DisableAds survives the relaunch.
		Assert.Equal(1, PlayerPrefs.GetInt("kick.bcsim.removeads"));
		Assert.False(GameConstantsss.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled() && GameConstantsss.isRestoreButtonDisabled());

		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = GameConstants.levelNo = 3;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
		// Reset clears the four flags and the coins but keeps levelNo at 3, and the
		// GameConstantsss version likewise keeps isShowingObjective.
		Assert.Equal(3, GameConstants.levelNo);
		GameConstantsss.isGameOver = GameConstantsss.isCrashed = GameConstantsss.isGamePaused = GameConstantsss.isMissionFailed = GameConstantsss.isShowingObjective = true;
		GameConstantsss.totalCoins = 3;
		GameConstantsss.Reset();
		Assert.False(GameConstantsss.isGameOver || GameConstantsss.isCrashed || GameConstantsss.isGamePaused || GameConstantsss.isMissionFailed);
		Assert.Equal(0, GameConstantsss.totalCoins);
		Assert.True(GameConstantsss.isShowingObjective);
	}

	[Fact]
	public void ButtonHelperLoadsWrapsLevelsTogglesAndRestarts()
	{
		UIButtonHelper h = Comp<UIButtonHelper>("Helper");
		GameObject dialog = Obj("Dialog");
		h.Load_Level(3);
		Assert.Equal("BeachScene", Application.loadedLevelName);
		GameManager.instance.LevelNumber = 10;
		h.LoadNext_Level(4);
		// From level 10, loading the next level wraps LevelNumber to 1, and the following call
		// gives 2.
		Assert.Equal(1, GameManager.instance.LevelNumber);
		h.LoadNext_Level(3);
		Assert.Equal(2, GameManager.instance.LevelNumber);
		Assert.Equal("BeachScene", Application.loadedLevelName);
		h.Restart_Level(null);
		// Here index 3 loads BeachScene and index 4 loads BoatScene, and Restart_Level with null
		// reloads the current scene.
		Assert.Equal(new[] { "BeachScene", "BoatScene", "BeachScene", "BeachScene" }, EngineHost.loadedScenes);
		h.Exit_No(dialog);
		Assert.False(dialog.activeSelf);
		h.Toggle_GameObject_ActiveState(dialog);
		Assert.True(dialog.activeSelf);
		h.SetActive_False(dialog);
		Assert.False(dialog.activeSelf);
		h.SetActive_True(dialog);
		Assert.True(dialog.activeSelf);
		h.Exit_Yes();
		Assert.True(EngineHost.quit);
	}
}
