/*
 * Drives a uGUI pause dialogue. PauseAction shows it, hides the image of each listed button,
 * disables the joystick on the parent of any button named Stick, and freezes time;
 * Resume_Btn_Click undoes each of these steps. Home and Restart restore the time scale before
 * loading a scene, and show a MoPub interstitial unless the removeAds pref is 1. Start preloads
 * that interstitial under the same condition.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScript1 : MonoBehaviour {

		public GameObject PauseDialogue;
		public GameObject[] Buttons;

		void OnEnable()
		{

		}

		// Use this for initialization
		void Start () {

				if (PlayerPrefs.GetInt ("removeAds") != 1) {

						MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

						MoPubAds.hideBanner();
				}
		}

		public void PauseAction()
		{
				PauseDialogue.SetActive(true);

				for(int i=0 ; i< Buttons.Length ; i++)
				{
						Buttons[i].gameObject.GetComponent<Image>().enabled = false;

						if(Buttons[i].gameObject.name.Equals("Stick"))
						{
								Buttons[i].gameObject.transform.parent.GetComponent<CnControls.SimpleJoystick>().enabled = false;
						}
				}

				// A time scale of zero halts scaled time, and the setting is global, so Home and
				// Restart set it back to 1 before loading; otherwise the next scene would start
				// frozen.
				Time.timeScale = 0;
		}

		public void Resume_Btn_Click()
		{
				PauseDialogue.SetActive(false);
				for(int i=0 ; i< Buttons.Length ; i++)
				{
						Buttons[i].gameObject.GetComponent<Image>().enabled = true;

						if(Buttons[i].gameObject.name.Equals("Stick"))
						{
								Buttons[i].gameObject.transform.parent.GetComponent<CnControls.SimpleJoystick>().enabled = true;
						}
				}

				Time.timeScale = 1;
		}

		public void Home_Btn_Click()
		{
				Time.timeScale = 1;
				if (PlayerPrefs.GetInt ("removeAds") != 1)
						MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
				Application.LoadLevel ("MainMenu");
		}

		public void Restart_Btn_Click()
		{
				Time.timeScale = 1;
				if (PlayerPrefs.GetInt ("removeAds") != 1)
						MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
				Application.LoadLevel (Application.loadedLevel);
		}
}
