/*
 * Chases PlayerDiver until the first collision with a "Player"-tagged object, then stops and plays
 * a fixed death sequence. The hit object is turned to face this one, SharkHuntingCam is shown and
 * every canvas in AllCanvases is hidden. A bite animation queue and a short blood effect play, and
 * three seconds later the level is saved as failed and the GameOver scene loads.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour
{
	public Transform PlayerDiver;

	private bool ISCollided;

	public float MoveSpeed = 4, MaxDist = 10, MinDist = 5;

	public GameObject[] AllCanvases;

	public GameObject BloodPrefab;

    public GameObject SharkHuntingCam;
	// Use this for initialization
	void Start()
	{
		// Objects not named "Rigid" play the swim clip and drop 0.4 in local space, while "Rigid"
		// ones rise 0.3 instead; "Rigid" objects skip every Animation call in this class.
		if(gameObject.name != "Rigid")
		{
			gameObject.GetComponent <Animation>().Play("PA_SharkSwimUpClip");
			
			transform.localPosition += new Vector3(0,-0.4f,0);
		}
		else
		{
			transform.localPosition += new Vector3(0,0.3f,0);
		}
	}
	
	// Update is called once per frame
	void Update()
	{


		// ISCollided is only ever set to true, so after the first Player hit the chase ends for
		// good.
		if (!ISCollided)
		{
			transform.LookAt(PlayerDiver);
			
			transform.position += transform.forward * MoveSpeed * Time.deltaTime;
		}

	}
    public GameObject LastSkuba, Player_Boat_;
	void OnCollisionEnter(Collision colss)
	{
		if (colss.gameObject.tag.Equals("Player"))
		{

            // This extra step runs only for a collider named "SharksLooktAtt" with LastSkuba
            // assigned: LastSkuba is shown, then Player_Boat_ is hidden, or, when Player_Boat_ is
            // null, the AudioSource on the object named "MAleScreem" plays.
            if(colss.gameObject.name.Equals("SharksLooktAtt") && LastSkuba != null)
            {
             LastSkuba.SetActive(true);
             if(Player_Boat_ != null)
             {
                 Player_Boat_.SetActive(false);
             }
             else
             {
                  GameObject.Find("MAleScreem").GetComponent<AudioSource>().Play();
             }
           }
		
			if(!ISCollided)
			{
				// Facing this object and then zeroing X and Z keeps just the yaw, so the hit
				// object turns level without tilting.
				colss.gameObject.transform.LookAt(this.gameObject.transform);
				ISCollided = true;
				colss.gameObject.transform.localEulerAngles = new Vector3(0, colss.gameObject.transform.localEulerAngles.y, 0);
			}
			
			SharkHuntingCam.SetActive(true);

			for (int i = 0; i < AllCanvases.Length; i++)
			{
				AllCanvases[i].gameObject.SetActive(false);
			}

			if(gameObject.name != "Rigid")
			{
				// PlayNow starts the first bite at once, and each CompleteOthers clip waits for
				// the ones before it, so the order is bite, knock-back, snap, then three bites.
				gameObject.GetComponent <Animation>().PlayQueued("PA_SharkBiteClip", QueueMode.PlayNow);
				gameObject.GetComponent <Animation>().PlayQueued("PA_SharkKnockBackClip", QueueMode.CompleteOthers);
				gameObject.GetComponent <Animation>().PlayQueued("PA_SharkSnapClip", QueueMode.CompleteOthers);
				gameObject.GetComponent <Animation>().PlayQueued("PA_SharkBiteClip", QueueMode.CompleteOthers);
				gameObject.GetComponent <Animation>().PlayQueued("PA_SharkBiteClip", QueueMode.CompleteOthers);
				gameObject.GetComponent <Animation>().PlayQueued("PA_SharkBiteClip", QueueMode.CompleteOthers);
			}
		
		

			GameObject bloodEffect = Instantiate(BloodPrefab, PlayerDiver.transform.position, PlayerDiver.transform.rotation) as GameObject;
			Destroy(bloodEffect, 0.5f);

			StartCoroutine(FailDelay());

			Debug.Log("Collided");
		}
	}

	IEnumerator FailDelay()
	{
		yield return new WaitForSeconds(3);

        PlayerPrefs.SetString("levelState", "falied");
        PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
	}
}
