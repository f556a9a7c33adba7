/*
 * Toggles the player between two control modes, each with its own joystick, camera and set of UI
 * elements. Whether the boat joystick is active decides which mode the next toggle enters. Awake
 * records the position of the boat joystick's second child and then calls SwitchControl_Click at
 * once, so a scene that opens with the boat joystick active starts in archer mode. Entering archer
 * mode disables HeroCtrl and turns it back on half a second later through _delay, which also
 * zeroes its h and v inputs and the animator's movement parameters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SwitchControls_Boat : MonoBehaviour {

	public GameObject BoatCamera;
	public GameObject FireBtn;
	public GameObject SwitchWeaponBtn;
	public GameObject ArcherCamera;
	public GameObject BoatJoy;
	public GameObject ArcherJoy;
	public GameObject SwitchWeaponDialogue_;
	public GameObject Archer_Player;
	Vector3 Joy_Pos;
	public GameObject Archer_Cross_Image;

	void Awake()
	{
		// Captured once; every toggle copies this position onto the archer joystick's second
		// child, so that child always restarts at the boat joystick's initial spot.
		Joy_Pos = BoatJoy.transform.GetChild(1).GetComponent<RectTransform>().localPosition;
		SwitchControl_Click ();
	}

	public void SwitchControl_Click()
	{
		ArcherJoy.transform.GetChild (1).transform.GetComponent<RectTransform> ().localPosition = Joy_Pos;
		// activeInHierarchy is also false when a parent is inactive, so a hidden parent sends the
		// toggle into the else branch and shows the boat controls.
		if (BoatJoy.activeInHierarchy) {
			Archer_Player.GetComponent<HeroCtrl>().enabled = false;
			BoatJoy.SetActive (false);
			BoatCamera.SetActive (false);
			ArcherJoy.SetActive (true);
			ArcherCamera.SetActive (true);
			FireBtn.SetActive (true);
			SwitchWeaponBtn.SetActive (true);
			SwitchWeaponDialogue_.SetActive (false);
			// The coroutine belongs to this component, so deactivating this object within the 0.5
			// s stops it and HeroCtrl stays disabled.
			StartCoroutine(_delay());
			Archer_Player.GetComponent<Animator_Controller>().enabled = true;
			Archer_Player.GetComponent<Animator>().SetBool("RifleShoot",false);
			Archer_Player.GetComponent<Animator>().SetBool("Throw",false);
			Archer_Cross_Image.SetActive(true);
			Debug.Log ("Boat");
		} else {
			BoatJoy.SetActive (true);
			BoatCamera.SetActive (true);
			ArcherJoy.SetActive (false);
			ArcherCamera.SetActive (false);
			FireBtn.SetActive (false);
			SwitchWeaponBtn.SetActive (false);
			SwitchWeaponDialogue_.SetActive (false);
			Archer_Cross_Image.SetActive(false);
			Archer_Player.GetComponent<Animator> ().SetBool ("RifleShoot", false);
			Archer_Player.GetComponent<Animator> ().SetBool ("Throw", false);
			Debug.Log ("Ship");
		}
	}

	IEnumerator _delay()
	{
		yield return new WaitForSeconds(.5f);
		Archer_Player.GetComponent<HeroCtrl>().enabled = true;
		Archer_Player.GetComponent<HeroCtrl>().h =0.0f;
		Archer_Player.GetComponent<HeroCtrl>().v = 0.0f;
		Archer_Player.GetComponent<Animator>().SetBool("Jump", false);
		Archer_Player.GetComponent<Animator>().SetFloat("AxisX",0.0f);
		Archer_Player.GetComponent<Animator>().SetFloat("AxisY",0.0f);
		Archer_Player.GetComponent<Animator>().SetBool("Grounded",true);
		Archer_Player.GetComponent<Animator>().SetBool("Jump", false);
		Archer_Player.GetComponent<HeroCtrl>().h=0;
		Archer_Player.GetComponent<HeroCtrl>().v=0;
	}
}
