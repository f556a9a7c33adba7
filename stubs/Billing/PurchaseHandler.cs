// Stand-in for the in-app billing handler: the store answers unpaid unless a test says otherwise.
using System.Runtime.CompilerServices;
using UnityEngine;

// The test project is the only friend: no scene or class of the game can set the store's answer.
[assembly: InternalsVisibleTo("Game.Tests")]

public class PurchaseHandler : MonoBehaviour
{
	// Internal: only a test's own code may set this.
	internal bool storeAnswersPaid;

	/// <summary>
	/// A paid answer unlocks the key in PlayerPrefs and saves at once; an unpaid one changes
	/// nothing.
	/// </summary>
	public void Purchase(string key)
	{
		Debug.Log("PurchaseHandler.Purchase " + key);
		if (storeAnswersPaid)
		{
			PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.Save();
			Debug.Log("PurchaseHandler: " + key + " paid and unlocked");
		}
		else
		{
			Debug.Log("PurchaseHandler: " + key + " was not paid");
		}
	}
}
