/*
 * Holds only a public speed value that defaults to 0.05; nothing in this class reads it.
 */
using UnityEngine;

public class Speed : MonoBehaviour {

	public float speed = 0.05f;

	void Start () {
	
	}
}
