// Stand-in for the Google Analytics plugin: screen views are only logged.
using UnityEngine;

public enum GameAnalytics_Views
{
	Level_Panel,
	PlayGame,
	GunSelection
}

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void SendlogForView(GameAnalytics_Views view)
	{
		Debug.Log("GoogleAnalytics.SendlogForView " + view);
	}
}
