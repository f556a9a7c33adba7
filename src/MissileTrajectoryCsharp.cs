using UnityEngine;

/// <summary>
/// Start, Update and FixedUpdate have empty bodies, so this component does nothing per frame.
/// </summary>
public class MissileTrajectoryCsharp : MonoBehaviour {
	private GameObject explosion;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate() {
		
	}
}
