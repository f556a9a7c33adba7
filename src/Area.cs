/*
 * Holds the settings for an enemy spawn area: which kind of enemy it uses, enemy-count limits and
 * a minimum and maximum timer value. CreateTimer builds a Timer object from a prefab.
 */
using UnityEngine;
using System.Collections;

public class Area : MonoBehaviour {
	
	public enum AreaType
	{
		EnemyWithGUN,
		EnemyWithBazzuka
	}
	
	public AreaType areaType;
	private iTweenPath[] paths;
	private Transform  enemyGameObject;
	private Transform  pathGameObject;
	
	public int maxEnemyCount = 1;
	public int maxEnemy_at_a_Time = 1;
	public float timerValueMin = 5.0f;
	public float timerValueMax = 10.0f;
	
	private GameObject prefab_timer;
	
	private ArrayList enemyArray;
	
	public GameObject enemy_prefab;
	
	public GameObject previous_enemy_prefab;
	private int random;
	private float time;
	private Timer enemyGenerationTimer;
	private ArrayList busyPathArray;
	
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	
	
	/// <summary>
	/// Instantiates the timer prefab at the world origin, finds its Timer component by its type
	/// name and sets the component's duration to the given delay before returning it.
	/// </summary>
	Timer CreateTimer(int delay_) {
		GameObject obj = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		Timer timer = (Timer)obj.GetComponent("Timer");
		
		timer.SetTimeDuration(delay_);	
		
		return timer;
	}
	
	
	
	
	
}
