using UnityEngine;

/// <summary>
/// Start is empty; the component does nothing at runtime.
/// </summary>
public class SetCurrentLevelText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
