using UnityEngine;

public class CylinderCollision : MonoBehaviour {
	
	public GameObject ship,shipcanvas,helicopter,helicoptercanvas,helipad,dumyShip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Swaps the ship for the helicopter on the first entry, then disables itself so it cannot run
	/// again.
	/// </summary>
	void OnTriggerEnter()
	{
		Debug.Log ("ontriggerenter");
		shipcanvas.SetActive(false);
		ship.SetActive(false);
		dumyShip.SetActive(true);
		helicopter.SetActive(true);
		helicoptercanvas.SetActive(true);
		gameObject.SetActive(false);
		
	}
}
