/*
 * Each frame, moves the radar over the aircraft by copying its x and z while keeping its own
 * height. It also turns the planeId sprite about z to match the aircraft's yaw.
 */
using UnityEngine;

public class RadarController : MonoBehaviour
{
		public GameObject AircraftModel;
		public GameObject AircraftIdSprite;

		// Use this for initialization
		void Start ()
		{
				AircraftIdSprite = GameObject.Find ("planeId");
		}
		
		// Update is called once per frame
		void Update ()
		{
				transform.position = new Vector3 (AircraftModel.transform.position.x, transform.position.y, AircraftModel.transform.position.z);

				AircraftIdSprite.transform.localEulerAngles = new Vector3 (0, 0, AircraftModel.transform.eulerAngles.y);
		}

}
