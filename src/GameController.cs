using UnityEngine;

/// <summary>
/// Scene object named "GameController"; receives pause, resume, main-menu and blast-camera messages.
/// </summary>
public class GameController : MonoBehaviour
{
	public GameObject PauseLayer;
	public GameObject BlastCamera;

	public void GamePause()
	{
		Constants.isGamePaused = true;
		Time.timeScale = 0;
		PauseLayer.SetActive(true);
	}

	public void GameResume()
	{
		Constants.isGamePaused = false;
		Time.timeScale = 1;
		PauseLayer.SetActive(false);
	}

	public void GoToMainMenu()
	{
		// Time scale is reset first, otherwise the menu would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public void OnBlastCamera()
	{
		BlastCamera.SetActive(true);
	}
}
