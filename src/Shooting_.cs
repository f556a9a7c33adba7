/*
 * Runs a scoped gun for ships and submarines. Each frame, Update casts a ray forward from
 * ShipGunSponer, turns the crosshair red on a NavyShip or Submarine tag and stores the hit.
 * OnGunshipFire later acts on that stored hit. OnFrieMode switches between the scope view and the
 * normal view. Each shot on a tagged target shrinks a child's x scale until the target counts as
 * killed; it is then given a Rigidbody, untagged, hidden after half a second and reported to the
 * shark area picked at Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CnControls;


public class Shooting_ : MonoBehaviour {

public GameObject spark;
public Sprite redcrossair_ship;
public Sprite whitecrosair_ship;
public GameObject ShipGunSponer;
public GameObject crossair;
public GameObject joystick;
public GameObject scopecamera;
public GameObject maincamera;
public GameObject touchpanel;
public GameObject gunfirebutton;
public GameObject muzzel;
private bool isfiring;
private bool isfiring_heli;
private bool isgunship;
public GameObject Gun;

public GameObject BloodPrefab;

/// <summary>
/// Update overwrites this with each ray, and OnGunshipFire fires at whatever the latest ray stored.
/// </summary>
RaycastHit hit = new RaycastHit();
float RayDistance ;

public GameObject[] SharkAreas;
GameObject CurrentSharkAreaa;


public GameObject SwimButton1;
public GameObject SwimButton2;


public GameObject SkubaAccessories;
public GameObject SkubaSkin;
public GameObject BoatCanvas;

GameObject KilledShark;

public GameObject Player_Obj;
public GameObject Player_Obj2;
public AudioClip GunSound;
public AudioClip SharkKillSound;



public GameObject FPS_Arrow;
public GameObject Players_Arrow;
public GameObject Arrow;
GameObject ArrowClones;

void Start () {

		ActivateCurrentSharkAreaa ();
	}

	/// <summary>
	/// Takes the area that is active in the hierarchy; if several are active, the last one in the
	/// array wins. Only this method sets CurrentSharkAreaa, which both the kill report and
	/// Inform_Shark_Height rely on.
	/// </summary>
	public void  ActivateCurrentSharkAreaa(){

		
		for(int i=0;i<SharkAreas.Length;i++){
			
			if( SharkAreas[i].activeInHierarchy){
				CurrentSharkAreaa = SharkAreas[i].gameObject;
				
				Debug.Log("Current-----" + CurrentSharkAreaa.name);
			}
		}
	}

public void Inform_Shark_Height(){

		CurrentSharkAreaa.GetComponent<SharkAreas>().SendMessage("MAintain_Shark_Height");
	}

void Update()
{
		// Levels below 9 cast a 20 unit ray; level 9 and above cast a 40 unit ray.
		if(PlayerPrefs.GetInt ("level") < 9){

			Debug.Log("inside");
			if (Physics.Raycast(ShipGunSponer.transform.position, ShipGunSponer.transform.forward ,out hit, 20f)){
						
				Debug.Log("name---" + hit.collider.name);

			if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine") {

								crossair.GetComponent<Image>().sprite = redcrossair_ship;
								Debug.Log ("Reddd");

						} else {

							crossair.GetComponent<Image>().sprite = whitecrosair_ship;
	}

			// Moves the shot visual 0.8 units per frame toward the hit point, so at 60 fps its 0.7
			// s life covers about 33.6 units.
			if(ArrowClones != null){
							ArrowClones.transform.position = Vector3.MoveTowards			(ArrowClones.transform.position, hit.point, 0.8f);
			}

			} else {
				crossair.GetComponent<Image>().sprite = whitecrosair_ship;
				Debug.Log ("outside");
		}

		Debug.DrawRay(ShipGunSponer.transform.position, ShipGunSponer.transform.forward * 20, Color.red);
		}

		else{

			if (Physics.Raycast(ShipGunSponer.transform.position, ShipGunSponer.transform.forward ,out hit, 40f)){

			if (hit.collider.tag == "NavyShip" || hit.collider.tag == "Submarine") {

				crossair.GetComponent<Image>().sprite = redcrossair_ship;
				Debug.Log ("Reddd");

			} else {
				crossair.GetComponent<Image>().sprite = whitecrosair_ship;
				Debug.Log ("white");

			}

				if(ArrowClones != null){
					ArrowClones.transform.position = Vector3.MoveTowards(ArrowClones.transform.position, hit.point, 0.8f);
			}

			} else {
				crossair.GetComponent<Image>().sprite = whitecrosair_ship;

				Debug.Log("NotCasting.....");
			}

			Debug.DrawRay(ShipGunSponer.transform.position, ShipGunSponer.transform.forward * 40, Color.red);
			
		}

	}

public void OnFrieMode() {
		// With the time scale at zero the toggle does nothing.
		if(Time.timeScale > 0){

		isfiring = !isfiring;
		if (isfiring) {
			crossair.SetActive (true);
			joystick.SetActive (false);
			touchpanel.SetActive (true);
			gunfirebutton.SetActive (true);
			scopecamera.SetActive (true);
			maincamera.SetActive (false);

			SwimButton1.SetActive(false);
			SwimButton2.SetActive(false);

			// Players_Arrow is used only when FPS_Arrow is set, so the two are expected to be
			// assigned together.
			if(FPS_Arrow != null){
				FPS_Arrow.SetActive(true);
				Players_Arrow.SetActive(false);

			}
			if(SkubaAccessories != null){

				SkubaAccessories.GetComponent<SkinnedMeshRenderer>().enabled = false;
				SkubaSkin.GetComponent<SkinnedMeshRenderer>().enabled = false;
			}

			if(BoatCanvas != null && PlayerPrefs.GetInt ("level") > 5){
			BoatCanvas.SetActive(false);
			}

		} else {
			crossair.SetActive (false);
			touchpanel.SetActive (false);
			gunfirebutton.SetActive (false);
			scopecamera.SetActive (false);
			maincamera.SetActive (true);
			if(FPS_Arrow != null){
				FPS_Arrow.SetActive(false);
				Players_Arrow.SetActive(true);
			}

			// On the object named FPSCanvas_Boat, leaving scope mode keeps the joystick and swim
			// buttons hidden.
			if(this.gameObject.name != "FPSCanvas_Boat"){

				joystick.SetActive (true);
				
				SwimButton1.SetActive(true);
				SwimButton2.SetActive(true);

			}

			if(SkubaAccessories != null){
				
				SkubaAccessories.GetComponent<SkinnedMeshRenderer>().enabled = true;
				SkubaSkin.GetComponent<SkinnedMeshRenderer>().enabled = true;
			}
			if(BoatCanvas != null && PlayerPrefs.GetInt ("level") > 5){
				BoatCanvas.SetActive(true);

			}

		}
		}
}


public void OnGunshipFire(){
		if(Time.timeScale > 0){

			// The arrow spawns only when the last ray hit something, because Update steers it
			// toward that hit point.
			if(hit.collider){
			ArrowClones = Instantiate (Arrow, ShipGunSponer.transform.position, ShipGunSponer.transform.rotation) as GameObject;

			ArrowClones.transform.parent = scopecamera.transform;
			ArrowClones.GetComponent<Renderer>().enabled = true;

			// The 0.7 s lifetime stops clones from piling up across repeated shots.
			Destroy(ArrowClones,0.7f);
			}

			Gun.GetComponent<Animation>().CrossFade ("Single_Shot");
			Player_Obj.GetComponent<AudioSource>().PlayOneShot(GunSound);


if (hit.collider){
if(hit.collider.tag =="NavyShip" || hit.collider.tag =="Submarine"){
			hit.collider.GetComponent<hoMove>().Stop();

			hit.collider.GetComponent<EnemyAI>().enabled = true;
			Player_Obj.GetComponent<AudioSource>().PlayOneShot(GunSound);
			GameObject bloodEffect = Instantiate(BloodPrefab,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
			Destroy(bloodEffect,0.5f);

			foreach(Transform child in hit.collider.gameObject.transform){

					// Only children that pass this name test are shrunk.
					if (child.gameObject.name.Equals(string.Empty)){

			Vector3 initialscale = child.gameObject.transform.localScale;
						if(initialscale.x > 0f){
						// Each shot takes 0.33 off x. Starting from 1 this gives 0.67, 0.34 and
						// then 0.01, so the third shot falls under 0.09 and kills.
						child.gameObject.transform.localScale -= new Vector3(0.33f,0f,0f);
							Vector3 EndScale = child.gameObject.transform.localScale;
							if(EndScale.x < 0.09){
								Player_Obj2.GetComponent<AudioSource>().Play();
								hit.collider.gameObject.AddComponent<Rigidbody>();
								// Clearing the tag stops later rays from reddening the crosshair
								// and stops further shots from counting on this target.
								hit.collider.gameObject.tag = "Untagged";
								KilledShark = hit.collider.gameObject;
								StartCoroutine(HideSharks(KilledShark));
								Debug.Log("Killed");
			// SendMessage calls Shark_Killing_Status on every script on the current area's object.
			CurrentSharkAreaa.gameObject.GetComponent<LevelObjectiveManager>().SendMessage("Shark_Killing_Status");

							}
						}
					}
}

			// This runs for any hit collider, not only tagged ones: it stops and disables hoMove
			// and enables EnemyAI.
			hit.collider.gameObject.GetComponent<hoMove>().Stop();
			hit.collider.gameObject.GetComponent<hoMove>().enabled = false;
			hit.collider.gameObject.GetComponent<EnemyAI>().enabled = true;
}
}
		}
		}

/// <summary>
/// Hides the muzzle object once s seconds have passed.
/// </summary>
IEnumerator muzzlewait(float s) {
		yield return new WaitForSeconds (s);
    	muzzel.SetActive (false);

	}

/// <summary>
/// Disables the killed target after 0.5 s.
/// </summary>
IEnumerator HideSharks(GameObject shark) {
		yield return new WaitForSeconds(0.5f);
		shark.SetActive(false);
	
	}
}
