/*
 * Drives the gun weapon. Each frame a ray from ShipGunSponer sets the crosshair sprite and keeps
 * its hit, which OnGunshipFire uses to place a spark. Firing shows the muzzle and enables
 * gunrotation for 0.2 s. OnSwitchWeapon toggles between the gun and missile buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GunshipFire_heli : MonoBehaviour {

	public GameObject Missilefirbutton;
	public GameObject gunfirebutton;
	public GameObject switchweaponbutton;
	public GameObject gunship;
	public GameObject muzzel;
	public GameObject ShipGunSponer;
	public GameObject crossair;
	public Sprite redcrossair;
	public Sprite whitecrossair;
	public GameObject spark;
	/// <summary>
	/// Starts false, so the first OnSwitchWeapon call selects the gun.
	/// </summary>
	bool isgunship;
	/// <summary>
	/// Every Update raycast overwrites this, and OnGunshipFire reads whatever the latest frame left
	/// here.
	/// </summary>
	RaycastHit hit ; 

	void Start () {
	
	}

	void Update () {

		 

		// The crosshair is red while the ray hits a NavyShip or Submarine, else white.
		if (Physics.Raycast (ShipGunSponer.transform.position, ShipGunSponer.transform.forward, out hit)) {
			
			if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine") {
				
				crossair.GetComponent<Image> ().sprite = redcrossair;

			}else{

				crossair.GetComponent<Image> ().sprite = whitecrossair;

			}

		} else {
			crossair.GetComponent<Image> ().sprite = whitecrossair;
		}
		Debug.DrawRay (ShipGunSponer.transform.position, ShipGunSponer.transform.forward, Color.red); 
	}

	public void OnGunshipFire() {

		// A spark appears only when the stored hit has a collider; it takes the hit object's
		// rotation and is destroyed 2 s later.
		if(hit.collider) {

			Destroy(Instantiate(spark,hit.point,hit.transform.rotation),2);
		}


		gunship.GetComponent<gunrotation>().enabled=true;


		muzzel.SetActive (true);

		// muzzlewait undoes both changes above after 0.2 s.
		StartCoroutine (muzzlewait (0.2f));

	}

	public void OnSwitchWeapon() {

		isgunship=!isgunship;

		if (isgunship==true) {
			gunfirebutton.SetActive (true);
			Missilefirbutton.SetActive (false);
			gunship.SetActive (true);
		} else {
			gunfirebutton.SetActive (false);
			Missilefirbutton.SetActive (true);
			gunship.SetActive (false);
		}
	}

	IEnumerator muzzlewait(float s) {

		yield return new WaitForSeconds (s);
		gunship.GetComponent<gunrotation> ().enabled = false;
		muzzel.SetActive (false);

	}




}
