/*
 * Governs one shark zone trigger and the sharks inside it. Start sets the large map view for
 * levels below 11 and tells the level's controller to activate this area. While the player stays
 * inside, the minimap shows; after a 5 s delay, active sharks leave their hoMove paths and chase
 * through EnemyAI. Leaving calls SharkAttacked, which cancels pending delays and puts the sharks
 * back on their paths.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SharkAreas : MonoBehaviour {

	public GameObject[] Sharks;
	/// <summary>
	/// SharkAttacked sets this true and leaving the zone sets it false; while it is false,
	/// OnTriggerStay starts the chase delay.
	/// </summary>
	bool IsSharkAttacked;
	public GameObject MiniMap, BigMap, AreaMap, PreviousAreaMap;
	public GameObject SkubaMap_Object;
	public GameObject FPSController_Obj;
	public GameObject ArcherControler_Obj;
	public GameObject SkubaCam;
	public GameObject SwicthControler_Btn;
	
	public void Start ()
	{
		if (PlayerPrefs.GetInt ("level") < 11) {
			// Scale 150 suits the large map, and 40 is used with the minimap while the player is
			// inside.
			SkubaMap_Object.transform.localScale = new Vector3 (150, 150, 150);
			if (PreviousAreaMap != null) {

				PreviousAreaMap.SetActive (false);

			}
			AreaMap.SetActive (true);
			BigMap.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("level") == 1 || PlayerPrefs.GetInt ("level") == 3 || PlayerPrefs.GetInt ("level") == 5 || PlayerPrefs.GetInt ("level") == 7 || PlayerPrefs.GetInt ("level") == 9) {
			if (FPSController_Obj != null) {
				FPSController_Obj.GetComponent<FPSController> ().SendMessage ("ActivateCurrentSharkAreaa");

			}
		} else if (PlayerPrefs.GetInt ("level") == 2 || PlayerPrefs.GetInt ("level") == 8 || PlayerPrefs.GetInt ("level") == 4 || PlayerPrefs.GetInt ("level") == 10 || PlayerPrefs.GetInt ("level") == 6) {
			 
			if (ArcherControler_Obj != null) {
				ArcherControler_Obj.GetComponent<Animator_Controller> ().SendMessage ("ActivateCurrentSharkAreaa");
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag.Equals ("Player")) {
			// Needs an active object named PopUp with an Image, since Find does not return
			// inactive objects.
			GameObject.Find ("PopUp").GetComponent<Image> ().enabled = true;
			if (PlayerPrefs.GetInt ("level") == 1 || PlayerPrefs.GetInt ("level") == 3 || PlayerPrefs.GetInt ("level") == 5 || PlayerPrefs.GetInt ("level") == 7 || PlayerPrefs.GetInt ("level") == 9) {
				FPSController_Obj.transform.GetChild (1).gameObject.SetActive (true);
			}
			StartCoroutine(ShowPopUp());
		}

	}

	IEnumerator ShowPopUp()
	{
		yield return new WaitForSeconds(3);
		GameObject.Find ("PopUp").GetComponent<Image> ().enabled = false;
	}
	void OnTriggerStay(Collider cols)
	{
		if (cols.gameObject.tag.Equals ("Player")) {

			if (!IsSharkAttacked) {
				StartCoroutine (DelaySharks ());

			}

			if (PlayerPrefs.GetInt ("level") < 11) {
				MiniMap.SetActive (true);
				BigMap.SetActive (false);
				SkubaMap_Object.transform.localScale = new Vector3 (40, 40, 40);

				if (SwicthControler_Btn != null) {
					SwicthControler_Btn.SetActive (true);
				}

			}
		}
	}
    
	void OnTriggerExit(Collider cols)
	{
		if (cols.gameObject.tag.Equals ("Player")) {
			Debug.Log ("Staying Exitttt.......");
			// Runs before the flag is cleared, so the next stay inside starts a fresh 5 s delay.
			SharkAttacked ();
			IsSharkAttacked = false;
			if (PlayerPrefs.GetInt ("level") < 11) {
				MiniMap.SetActive (false);
				BigMap.SetActive (true);
				SkubaMap_Object.transform.localScale = new Vector3 (150, 150, 150);
			}
			// Unlike in OnTriggerEnter, this runs on every level, so FPSController_Obj must be
			// assigned in all of them.
			FPSController_Obj.transform.GetChild (1).gameObject.SetActive (false);
			if (SwicthControler_Btn != null) {
				SwicthControler_Btn.SetActive (false);
			}
		}
	}

	IEnumerator DelaySharks()
	{

		yield return new WaitForSeconds(5);
		
		for (int i = 0; i < Sharks.Length; i++) {
			// Only sharks still active when the 5 s end switch to EnemyAI.
			if (Sharks [i].gameObject.activeInHierarchy) {
				Sharks [i].GetComponent<hoMove> ().Stop ();
				Sharks [i].GetComponent<EnemyAI> ().enabled = true;
			}
		}
	}

	public void  ResetSharkCoroutines() {
		
		// Undoes DelaySharks for active sharks: EnemyAI is turned off and hoMove is re-enabled
		// before its path restarts.
		for (int i = 0; i < Sharks.Length; i++) {
			if (Sharks [i].gameObject.activeInHierarchy) {
				Sharks [i].GetComponent<EnemyAI> ().enabled = false;
				Sharks [i].GetComponent<hoMove> ().enabled = true;
				Sharks [i].GetComponent<hoMove> ().Reset ();
				Sharks [i].GetComponent<hoMove> ().StartMove ();
			}
			Debug.Log ("Reseting.......");
		}
	}

	public void SharkAttacked()
	{
		
		StopCoroutine ("DelaySharks");
		// StopAllCoroutines also cancels a pending ShowPopUp, so the popup is hidden here.
		StopAllCoroutines ();
		GameObject.Find ("PopUp").GetComponent<Image> ().enabled = false;
		// Set before the reset so OnTriggerStay does not restart the delay until OnTriggerExit
		// clears the flag.
		IsSharkAttacked = true;
		ResetSharkCoroutines ();
		Debug.Log ("Reseting+SharkAttacked.......");
	}

	public void MAintain_Shark_Height()
	{
		for (int i = 0; i < Sharks.Length; i++) {
			if (Sharks [i].gameObject.activeInHierarchy) {
				// A shark named Rigid is placed at local height 0.8, and all others at 0; for
				// example, (5, 3, 2) becomes (5, 0, 2).
				if (Sharks [i].gameObject.name != "Rigid") {
					Sharks [i].gameObject.transform.localPosition = new Vector3 (Sharks [i].gameObject.transform.localPosition.x, 0, Sharks [i].gameObject.transform.localPosition.z);

				} else {

					Sharks [i].gameObject.transform.localPosition = new Vector3 (Sharks [i].gameObject.transform.localPosition.x, 0.8f, Sharks [i].gameObject.transform.localPosition.z);
				}
			}
			Debug.Log ("MAintain_Shark_Height---------"+Sharks [i].gameObject.transform.localPosition.y);
		}
	}



	/// <summary>
	/// LevelObjectiveManager calls this by message when the last zone is cleared.
	/// </summary>
	public void HideAllSharks()
	{
		for (int i = 0; i < Sharks.Length; i++) {
			if (Sharks [i].gameObject != null) {
				Sharks [i].gameObject.SetActive (false);
			}
		}
	}

	
}
