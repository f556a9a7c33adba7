/// <summary>
/// Shared state of the submarine/helicopter levels.
/// </summary>
public static class Constants
{
	public static bool isappreviewed;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool IsLevelCompleted;
	public static bool isGameSlow;
	public static bool isGameZoom;
	public static bool ishelpon;
	public static bool isMachineGunSelected;

	// One-based; index arrays with LevelCount - 1.
	public static int LevelCount = 1;

	// Seconds left in the current wave.
	public static float TimeForWave;

	// Floats, so a hit takes TurretMissileHitPlayerHealthFactor / playerTotalHealth = 0.05 of the bar.
	public static float playerHealth = 100;
	public static float playerTotalHealth = 100;
	public static float TurretMissileHitPlayerHealthFactor = 5;
}
