using UnityEngine;

/// <summary>
/// Empty behaviour. Attaching it adds no runtime logic.
/// </summary>
public class TopBottombar : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{ 
		
	}

	// Update is called once per frame
	void Update () {
	
	}

	
}
