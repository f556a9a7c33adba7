using UnityEngine;

public class ShipsFiringScript : MonoBehaviour {
	public GameObject Submarine;
	public float Range = 700;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Needs Submarine assigned and a HeliMissileLaunchScript on this object.
		float dist =  Vector3.Distance (this.gameObject.transform.position, Submarine.transform.position);
		// The flag is set every frame, so firing stops once the submarine leaves range.
		if (dist < Range) 
		{
			this.gameObject.GetComponent <HeliMissileLaunchScript>().isfireActive = true;
		}
		else{
			this.gameObject.GetComponent <HeliMissileLaunchScript>().isfireActive = false;
		}


	}

	

}
