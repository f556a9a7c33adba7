/*
 * Tracks shark kills for one zone of a level and moves on when the zone's target is met. Start
 * shows the zone name and target, hides the previous zone's objects, and shows the objective strip
 * after 2 s. Each Shark_Killing_Status call counts one kill. At the target, a middle zone opens
 * the next zone and hands back control by message, chosen by odd or even level. The last zone
 * instead hides the controls and sharks and loads the GameOver scene 3 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelObjectiveManager : MonoBehaviour {
	
	private bool EnableNextZone=false;
	private int TotalKilled;
	public Text Target_Text;
	public Text TotalKilled_Text;
	public Text Zone_Text;
	public int CurrentZoneTarget_Kill;
	public GameObject NextZone;
	public GameObject NextZoneSharks;
	public GameObject PreviousZone,PreviousZone_Sharks,PreviousZone_Map;
	public bool IsLastZone=false;
	public GameObject ObjectiveStrip;
	public GameObject FpsController_Obj;
	public GameObject SwitchControler_Obj;

	void Start () {

		TotalKilled = 0;
		Zone_Text.text = gameObject.name;
		Target_Text.text = CurrentZoneTarget_Kill.ToString();
		TotalKilled_Text.text = TotalKilled.ToString();

		// Only PreviousZone is null-checked, so when it is set, its shark and map objects must be
		// set too.
		if (PreviousZone != null) {
			PreviousZone.SetActive (false);
			PreviousZone_Sharks.SetActive(false);
			PreviousZone_Map.SetActive (false);
		}
		StartCoroutine (MsgDelay ());
	}

	IEnumerator MsgDelay()
	{
		yield return new WaitForSeconds (2);
		ObjectiveStrip.GetComponent<Animation>().Play();
			ObjectiveStrip.GetComponentInChildren<Text> ().text = "Reach the highlighted area in sea..."+"\nAnd Kill "+CurrentZoneTarget_Kill+" Sharks!!!";

	}
	
	void Update () {

	}
	public void Shark_Killing_Status() {
		TotalKilled++;
		Target_Text.text = CurrentZoneTarget_Kill.ToString ();
		TotalKilled_Text.text = TotalKilled.ToString ();
		// With a target of 3, the third call makes TotalKilled 3 and enters here; because the test
		// is >=, later calls enter again.
		if (TotalKilled >= CurrentZoneTarget_Kill) {
			if (IsLastZone == false) {
				NextZone.SetActive (true);
				NextZoneSharks.SetActive (true);
				if (PlayerPrefs.GetInt ("level") == 1 || PlayerPrefs.GetInt ("level") == 3 || PlayerPrefs.GetInt ("level") == 5 || PlayerPrefs.GetInt ("level") == 7 || PlayerPrefs.GetInt ("level") == 9) {
					FpsController_Obj.GetComponent<FPSController> ().SendMessage ("OnFrieMode");
					FpsController_Obj.transform.GetChild (1).gameObject.SetActive (false);

					Debug.Log ("Finished");
				} else if (PlayerPrefs.GetInt ("level") == 2 || PlayerPrefs.GetInt ("level") == 4 || PlayerPrefs.GetInt ("level") == 6 || PlayerPrefs.GetInt ("level") == 8 || PlayerPrefs.GetInt ("level") == 10) {
					if (SwitchControler_Obj != null) {
						SwitchControler_Obj.GetComponent<SwitchControls_Boat> ().SendMessage ("SwitchControl_Click");
					}
				}
			} else {
				ObjectiveStrip.GetComponent<Animation>().Play();
				ObjectiveStrip.GetComponentInChildren<Text> ().text = "Level Completed!!!";
				// Both receivers are found with GetComponent first, so the root needs a
				// LevelActivator and this object needs a SharkAreas.
				transform.root.transform.GetComponent<LevelActivator> ().SendMessage ("HideAllControls");
				gameObject.GetComponent<SharkAreas> ().SendMessage ("HideAllSharks");
				StartCoroutine (CompleteDelay());
				Debug.Log ("Level-Completed");

			}


		}
		
	}

	IEnumerator CompleteDelay()
	{
		yield return new WaitForSeconds (3);
		// Saved to disk before the scene changes.
		PlayerPrefs.SetString ("levelState", "completed");
		PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
		
	}
    
}
