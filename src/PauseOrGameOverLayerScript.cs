/*
 * While the game is paused or over, a mouse release is turned into a raycast through the HUD
 * camera, and the tag of the collider it hits picks the action. Resume sends GameResume to the
 * GameController object and restores the HUD controls according to Constants.isGameZoom. Retry
 * reloads the current level, and Home sends GoToMainMenu. Each action plays the controller's
 * AudioSource.
 */
using UnityEngine;

public class PauseOrGameOverLayerScript : MonoBehaviour
{
		public GameObject controller;
		private Ray ray;
		private RaycastHit hit;
		public Camera HUDCamera;
		public GameObject JoyStick, PauseButton, HelpButton, FireButton, Slider, ZoomButton;

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Constants.isGamePaused == true || Constants.isGameOver == true) {
						if (Input.GetMouseButtonUp (0)) {
								ray = HUDCamera.ScreenPointToRay (Input.mousePosition);

								if (Physics.Raycast (ray, out hit)) {
										if (hit.collider.tag == "ResumeButton") {
												controller.GetComponent<AudioSource> ().Play ();

												GameObject.Find ("GameController").SendMessage ("GameResume");
												if (!Constants.isGameZoom) {
														JoyStick.SetActive (true);
												}
												PauseButton.SetActive (true);
												HelpButton.SetActive (true);

												// In zoom mode the fire button is shown and the
												// joystick stays hidden; otherwise the slider and
												// fire button are hidden and the joystick is shown.
												if (Constants.isGameZoom) {
														FireButton.SetActive (true);
												} else {
														Slider.SetActive (false);
														FireButton.SetActive (false);
												}
												ZoomButton.SetActive (true);
										}
										if (hit.collider.tag == "RetryButton") {
												Application.LoadLevel (Application.loadedLevel);
												controller.GetComponent<AudioSource> ().Play ();
										}
										if (hit.collider.tag == "HomeButton") {
												controller.GetComponent<AudioSource> ().Play ();
												GameObject.Find ("GameController").SendMessage ("GoToMainMenu");
										}
								}
						}
				}
		}
}
