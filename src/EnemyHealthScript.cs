using UnityEngine;

public class EnemyHealthScript : MonoBehaviour
{
	/// <summary>
	/// Starting health. Nothing in this class reads or changes it.
	/// </summary>
	public float Health = 100;

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
