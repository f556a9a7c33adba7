using UnityEngine;

public class JetF16 : MonoBehaviour 
{
	int damage;
	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Returns true on the third call only; later calls return false again.
	/// </summary>
	public bool DoDamage()
	{

		damage++;
		if(damage == 3)
		{
			return true;
		}
		return false;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
