/*
 * Logs each collision and destroys this bullet when it hits an object tagged NavyShip.
 */
using UnityEngine;

public class BuletScipt : MonoBehaviour
{
	void OnCollisionEnter(Collision colss)
	{
		Debug.Log ("Bulet_Colided--" + colss.gameObject.name);
		if (colss.gameObject.tag.Equals("NavyShip")) 
		{
			Destroy(this.gameObject);
		}
	}
}
