/*
 * Handles the three buttons of a rate-us dialog, and each one returns to the game-over panel.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {
	public GameObject gameover , ilikeit, notNow, feedback, RateUsDialogue;
	public AudioClip ClickSound;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void rateUsAction()
	{
		// Only this action stores a choice under rateUsDialog; the other two store nothing.
		PlayerPrefs.SetString("rateUsDialog","rated");
		PlayerPrefs.Save();
		AGameUtils.rateUsLink();
		gameover.SetActive(true);
		// Hides this script's own object, while the other two actions hide RateUsDialogue.
		this.gameObject.SetActive(false);
	}
	public void notNowAction()
	{
		Camera.main.GetComponent <AudioSource>().PlayOneShot (ClickSound);
		gameover.SetActive(true);
		RateUsDialogue.SetActive(false);
	}
	public void feedbackAction()
	{
		Camera.main.GetComponent <AudioSource>().PlayOneShot (ClickSound);
		AGameUtils.SendFeedbackMail();
		gameover.SetActive(true);
		RateUsDialogue.SetActive(false);
	}
}
