/*
 * Shrinks or hides a health bar in response to static events on EventBroadcaster. A helicopter
 * bullet hit shortens the bar and a mine hit hides it. Start subscribes and OnDestroy
 * unsubscribes, so the events keep no handler of a destroyed instance.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour {

	public GameObject HealthBar;
	Renderer renderer;
	// Use this for initialization
	void Start () {
		renderer=HealthBar.GetComponent<Renderer>();

		EventBroadcaster.HeliBulletEventMsg += ManageHealthBarHeliBullet;
		EventBroadcaster.MineHitCollisionEventMsg += ManageHealthBarMineHit;
	}

	void OnDestroy () {
		EventBroadcaster.HeliBulletEventMsg -= ManageHealthBarHeliBullet;
		EventBroadcaster.MineHitCollisionEventMsg -= ManageHealthBarMineHit;
	}
	
	// Update is called once per frame
	void Update () {

	
	}


	void ManageHealthBarHeliBullet()
	{
		ManageHealthBar();
	}

	void ManageHealthBarMineHit()
	{
		ManageHealthBarMine();
	}

	public void ManageHealthBar()
	{
		// Each bullet hit subtracts size from the bar's x scale. Once the game is over, the bar is
		// hidden instead.
		float size = Constants.TurretMissileHitPlayerHealthFactor/Constants.playerTotalHealth;
		
		if(HealthBar)
		{
			if(!Constants.isGameOver)
			{
				HealthBar.transform.localScale += new Vector3 (-size, 0, 0);
			}
			else
			{
				HealthBar.SetActive(false);
			}
		}
	}


	public void ManageHealthBarMine()
	{
		if(HealthBar)
		{
			HealthBar.SetActive(false);
		}
	}
}
