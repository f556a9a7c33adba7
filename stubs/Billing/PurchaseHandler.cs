// Stand-in for the in-app billing handler: the store answers unpaid unless a test says otherwise.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
	// Nothing in the game sets this; only a test's own code may.
	public bool storeAnswersPaid;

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
