/*
 * Switches a submarine between scope view and normal view by flipping the active state of the
 * cameras, crosshair, joystick, touch panel and fire button on each call.
 */
using UnityEngine;

public class gamecontroller_Submarine : MonoBehaviour {
public GameObject crossair;
public GameObject joystick;
public GameObject firebutton;
public GameObject scopecamera;
public GameObject maincamera;
public GameObject touchpanel;
private bool isfiring;

// Use this for initialization
void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Scope view_______________________________________________

public void OnFrieMode() {
		// Each call flips the mode, so two calls bring the view back to where it started. The
		// first call enters scope view because isfiring starts false.
		isfiring = !isfiring;
		if (isfiring) {
			crossair.SetActive (true);
			joystick.SetActive (false);
			touchpanel.SetActive (true);
			firebutton.SetActive (true);
			scopecamera.SetActive (true);
			maincamera.SetActive (false);
		} else {
			crossair.SetActive (false);
			joystick.SetActive (true);
			touchpanel.SetActive (false);
			firebutton.SetActive (false);
			scopecamera.SetActive (false);
			maincamera.SetActive (true);
		}
}
}
