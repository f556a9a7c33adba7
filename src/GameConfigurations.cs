/*
 * Static level counts: total levels and how many start unlocked.
 */
using UnityEngine;

public class GameConfigurations
{
	public static int TotalLevels = 10;
	public static int UnlockedLevelsAtStart = 1;
}
