/*
 * On each left-button release, casts a ray from the HUD camera through the cursor; hitting a
 * StartMissionButton-tagged object hides the banner ad, plays a sound, clears the help and slow
 * flags, hides the objective and help screens and shows the gameplay controls.
 */
using UnityEngine;

public class MissionButtonPressed : MonoBehaviour
{
	public GameObject controller,GameObjectiveLayer,GameStartObjectiveLayer,JOyStick,UpMovementButton,DownMovementButton,HelpButton,PauseButton;
	public GameObject HelpScreen2,Slider;
	public GameObject[] ObjectiveText;
	public Camera HudCamera;

	void Start()
	{
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0))
		{
			RaycastHit hit;				
			Ray ray = HudCamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit) && hit.transform.tag == "StartMissionButton") {					
				MoPubAds.hideBanner ();					
				controller.GetComponent<AudioSource> ().Play ();
				Constants.ishelpon = false;
				Constants.isGameSlow = false;
				// The index is LevelCount minus one, so LevelCount 1 hides ObjectiveText[0].
				ObjectiveText [(Constants.LevelCount - 1)].SetActive (false);
				GameStartObjectiveLayer.SetActive (false);
				HelpScreen2.SetActive (false);
				if (!Constants.isGameZoom) {
					JOyStick.SetActive (true);
				}
				PauseButton.SetActive (true);
				HelpButton.SetActive (true);
			}
		}					
	}
}
