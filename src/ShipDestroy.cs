using UnityEngine;

public class ShipDestroy : MonoBehaviour 
{
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
	
	}

    /// <summary>
    /// Any object entering this trigger is destroyed, whatever its tag or name.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("enter");

        Destroy(other.gameObject);
    }
}
