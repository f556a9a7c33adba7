using UnityEngine;

/// <summary>
/// Creates one menu vehicle per spawn point and moves all four forward every frame.
/// </summary>
public class MainMenuVehicles : MonoBehaviour {
	public GameObject[] spawnPoints;
	public GameObject[] vehicles;
	GameObject newVehicle ;
	GameObject newVehicle1 ;
	GameObject newVehicle2 ;
	GameObject newVehicle3 ;

	void Start () {
		// spawnPoints and vehicles each need at least four entries; vehicles[i] spawns at
		// spawnPoints[i].
		// Vehicles 0 and 3 get +90 degrees yaw and vehicles 1 and 2 get -90, so the two pairs face
		// opposite ways.
		newVehicle = Instantiate(vehicles[0] , spawnPoints[0].transform.position , Quaternion.Euler(0f , 90 , 0)) as GameObject ;
		newVehicle1 = Instantiate(vehicles[1] , spawnPoints[1].transform.position , Quaternion.Euler(0f , -90 , 0)) as GameObject ;
		newVehicle2 = Instantiate(vehicles[2] , spawnPoints[2].transform.position , Quaternion.Euler(0f , -90 , 0)) as GameObject ;
		newVehicle3 = Instantiate(vehicles[3] , spawnPoints[3].transform.position , Quaternion.Euler(0f , 90 , 0)) as GameObject ;

	}
	
	// Update is called once per frame
	void Update () {
		newVehicle.SetActive(true);
		// The step is 0.08 units per frame, so speed follows frame rate: at 60 fps that is 4.8
		// units per second.
		newVehicle.transform.Translate(0, 0, 0.08f);
		newVehicle1.SetActive(true);
		newVehicle1.transform.Translate(0, 0, 0.08f);
		newVehicle2.SetActive(true);
		newVehicle2.transform.Translate(0, 0, 0.08f);
		newVehicle3.SetActive(true);
		newVehicle3.transform.Translate(0, 0, 0.08f);
	}
}
