/*
 * Collects small handlers for UI buttons: scene loading, quitting, rating, feedback, and showing
 * or hiding dialogue objects. Each handler acts at once on the argument it is given and keeps no
 * state.
 */
using UnityEngine;

public class UIButtonHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void feedBack()
	{
		AGameUtils.SendFeedbackMail();
	}

	public void Load_Level(int load_level)
	{
		Debug.Log("[UIButtonHelper]           Load_Level");
		Application.LoadLevel(load_level);
	}

	public void More_Apps()
	{
		Debug.Log("[UIButtonHelper]           More_Apps");
		Application.OpenURL(GameConstants.MORE_APPS_URL);
	}

	public void RateUs()
	{
		Debug.Log("[UIButtonHelper]           RateUs");
		AGameUtils.rateUsLink();
	}

	public void Rate_Us(GameObject Rate_us_dialogue,GameObject GameOver_Dilogue)
	{
		Debug.Log("[UIButtonHelper]           Rate_Us");
		// Stores the rated flag in PlayerPrefs and saves it at once, then swaps the rate dialogue
		// for the game-over dialogue.
		PlayerPrefs.SetString("rateUsDialog", "rated");
		PlayerPrefs.Save();
		GameOver_Dilogue.SetActive(true);
		Rate_us_dialogue.SetActive(false);
	}

	public void Exit_Yes()
	{
		Debug.Log("[UIButtonHelper]           Exit_Yes");
		Application.Quit();
	}

	public void Exit_No(GameObject Exit_Dilougue)
	{
		Debug.Log("[UIButtonHelper]           Exit_No");
		Exit_Dilougue.SetActive(false);
	}

	public void LoadNext_Level(int load_level)
	{
		Debug.Log("[UIButtonHelper]           LoadNext_Level");
		// The level number wraps: with TotalLevels at 10, level 10 becomes 1 and level 4 becomes
		// 5. The scene loaded is the build index passed in, not the level number.
		if(GameManager.instance.LevelNumber == GameConfigurations.TotalLevels)
		{
			GameManager.instance.LevelNumber = 1;
		}
		else
		{
			GameManager.instance.LevelNumber++;
		}
		Application.LoadLevel(load_level);
	}

	public void Toggle_GameObject_ActiveState(GameObject go)
	{
		Debug.Log("[UIButtonHelper]           Toggle_GameObject_ActiveState");
		// Flips the object's own active flag, so a child of an inactive parent still stays hidden
		// after being switched on.
		go.SetActive(!go.activeSelf);
	}

	/// <summary>
	/// Reloads the current level.
	/// </summary>
	public void Restart_Level(GameObject next)
	{
		Debug.Log("[UIButtonHelper]           Restart_Level");
		Application.LoadLevel(Application.loadedLevel);
	}

	public void SetActive_True(GameObject obj)
	{
		obj.SetActive(true);
	}
	
	public void SetActive_False(GameObject obj)
	{
		obj.SetActive(false);
	}
}
