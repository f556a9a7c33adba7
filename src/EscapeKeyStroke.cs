using UnityEngine;

public class EscapeKeyStroke : MonoBehaviour {

    public GameObject objectToEnable;

	// Update is called once per frame
	void Update () {
        // GetKey holds true every frame the key is down; re-enabling an already active object has
        // no further effect.
        if (Input.GetKey(KeyCode.Escape))
        {
            objectToEnable.SetActive(true);
        }
	}
}
