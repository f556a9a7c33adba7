/*
 * Destroys spawned bullet and arrow copies entering this trigger, matched by the names Instantiate
 * gives clones.
 */
using UnityEngine;

public class BulletDestroy_Trigger: MonoBehaviour 
{
	void OnTriggerEnter(Collider cols)
	{
		if (cols.gameObject.name.Equals ("bullet_Arrow(Clone)") || cols.gameObject.name.Equals ("bullet(Clone)")) 
		{
			if (cols.gameObject != null) 
			{
				Destroy (cols.gameObject);
				Debug.Log("Destroyed_----------------");
			}
		}
	}
}
