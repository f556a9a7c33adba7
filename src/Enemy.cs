using UnityEngine;

public class Enemy : MonoBehaviour {
public GameObject fire;
	// Use this for initialization
	void Start ()
	{
		// The fire effect is on from Start, whatever its state in the scene.
		fire.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
