/*
 * When this object collides, it spawns an explosion, destroys itself and removes any NavyShip or
 * Submarine it hit.
 */
using UnityEngine;

public class missilecollision : MonoBehaviour {

	public GameObject explosionprefab;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		Instantiate (explosionprefab,collision.contacts[0].thisCollider.transform.position,collision.contacts[0].thisCollider.transform.rotation);
		// Destroy waits until the end of the frame, so the tag check below still runs.
		Destroy (this.gameObject);

		if(collision.collider.tag =="NavyShip" || collision.collider.tag =="Submarine"){
			Destroy(collision.collider.gameObject);
		}
	}
}
