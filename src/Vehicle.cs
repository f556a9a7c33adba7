using UnityEngine;

public class Vehicle : MonoBehaviour
{
	int damage;
	public Vehicle()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	/// <summary>
	/// Counts hits. It returns true only on the fifth call, and false for every other call.
	/// </summary>
	public bool DoDamage()
	{
		damage++;
		if(damage==5)
		{
			return true;
		}
		else
			return false;
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
