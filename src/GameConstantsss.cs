/*
 * Holds shared static game state and settings, plus helpers that read and write ad-removal flags
 * in PlayerPrefs. Reset clears only the per-round flags and the coin count.
 */
using UnityEngine;


public static class GameConstantsss 
{
	public static int levelUnlockedNo = 0;
	public static string remove_Ads_Preference_Tag="showAds";
	public static bool isGameOver = false,isGamePaused=false,isMissionFailed = false,isCrashed=false, isShowingObjective = false;
	public static int totalCoins = 0;
	public static int mm=0;
	public static int totalCash = 0;
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "tow.removead";
	public static bool  isFirstRun = true;
	public static bool isFirstTime = true;

	 
	public static bool isAdsEnabled = true;
	public static int gamePlayCount = 1;
	public static int levelNo = 0;
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static bool purchasingWeapon= false;

	public static bool isRestoreButtonDisabled()
	{
		// GetInt returns 0 for a missing key, so both keys must have been set to 1; on a fresh
		// install this is false.
		return PlayerPrefs.GetInt("removeads")==1 && PlayerPrefs.GetInt ("unlocked") == 1;
	}
	public static int ss = 20;
	public static void DisableAds()
	{
		PlayerPrefs.SetInt("removeads",1);
		// Save writes the prefs to disk right away, so the flag is kept even if the app stops
		// before quitting normally.
		PlayerPrefs.Save();
		GameConstants.isAdsEnabled = false;
	}
	public static int totalLevels = 15;
	/// <summary>
	/// levelNo, totalCash and the ads and first-run flags are left as they are.
	/// </summary>
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed =false;
		totalCoins = 0;
	}
}
