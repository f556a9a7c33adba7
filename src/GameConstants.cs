/*
 * Holds static settings and game-state flags shared across scenes, plus helpers for ad-removal
 * preferences and for clearing per-round state.
 */
using UnityEngine;

public static class GameConstants
{
	public static string EMAIL_SUBJECT = "Airport Cargo Driver Simulator";
	public static string PACKAGE_NAME = "com.example.airport.cargo.staff";
	public static string EMAIL_VERSION = "1.0.1";
	public static string EMAIL_ID = "support@studio.example";
	public static string MORE_APPS_URL = "market://search?q=pub:Example+Studio";
	public static string GameName = string.Empty;
    public static string remove_Ads_Preference_Tag = "showAds";
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "kick.bcsim.removeads";

    public static bool isFirstRun = true;
	public static bool isFirstTime = true;
	public static bool isAdsEnabled = true;

	public static int gamePlayCount = 1;
    public static int vehicleSelected = 1;

	public static bool isTimeUp;
	public static bool timeUp;

	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isMissionFailed;
	public static bool isCrashed;

	public static bool isShowingObjective;

	public static int totalCoins;
	public static int mm;
	public static GameMode CurrentGameMode = GameMode.CareerMode;

	public static int ss = 20;

	public static int totalCash;

	public static int levelNo = 1;
    public static int levelUnlockedNo = 10;
	public static int totalLevels = 15;

	public static bool purchasingWeapon;

	/// <summary>
	/// True only when both the removeads and unlocked PlayerPrefs keys equal 1.
	/// </summary>
	public static bool isRestoreButtonDisabled()
	{
        if (PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1)
			return true;

		return false;
	}

	/// <summary>
	/// Persists the flag under the string_Tag_For_InApp_Remove_Ads_Preference key and turns ads off
	/// for the current session.
	/// </summary>
	public static void DisableAds()
	{
		PlayerPrefs.SetInt(string_Tag_For_InApp_Remove_Ads_Preference, 1);
		PlayerPrefs.Save();

		isAdsEnabled = false;
	}

	/// <summary>
	/// Clears the game-over, crash, pause and mission-failed flags and the coin count; time, cash,
	/// level and mode values keep their current state.
	/// </summary>
	public static void Reset()
	{
        isGameOver = false;
        isCrashed = false;
        isGamePaused = false;
        isMissionFailed = false;
        totalCoins = 0;
	}
}
