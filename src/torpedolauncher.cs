using UnityEngine;


public class torpedolauncher : MonoBehaviour {

public float torpadospeed;
GameObject missile;
public GameObject sponer;
public GameObject missileprefab;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

public void OnFire() {
		 missile = Instantiate (missileprefab, sponer.transform.position, sponer.transform.rotation) as GameObject;
		 // Speed is applied as a single force along the spawner's forward direction; the missile
		 // is removed after 5 s if it hits nothing.
		 missile.GetComponent<Rigidbody>().AddForce (sponer.transform.forward * torpadospeed);
			Destroy (missile, 5);

	}
}
