/*
 * On entering a trigger tagged Enemy, it restores normal time scale, messages SoundManager and
 * GameController for a blast sound and camera effect, spawns DestroyBlast at the enemy's position
 * and destroys itself. Other tags are ignored.
 */
using UnityEngine;

public class MissileBulletScript : MonoBehaviour {

	Vector3 explosionPos;
	public GameObject DestroyBlast;
	public AudioClip BlastSound;
	public GameObject SoundManager;
	float distance;
	float Radius=5f;
	
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter(Collider collider) 
	{

		if (collider.gameObject.tag == "Enemy") 
		{

			Time.timeScale = 1;
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			GameObject.Find("GameController").SendMessage("OnBlastCamera");
			explosionPos=collider.gameObject.transform.position;

			   
				GameObject newBlast = Instantiate (DestroyBlast, collider.gameObject.transform.position, transform.rotation) as GameObject;			    

			Destroy(this.gameObject);
		}

	}



}
