/*
 * Shows PopMsg eight seconds after ShouldStartGame runs, then destroys it eight seconds later; an
 * unset PopMsg does nothing.
 */
using UnityEngine;
using System.Collections;

public class MapHelper : MonoBehaviour {

	public GameObject PopMsg;

	public MapHelper()
	{
	}

	IEnumerator Delay()
	    {
		yield return new WaitForSeconds (8);
		PopMsg.SetActive (true);
		Destroy (PopMsg, 8);
	}

	public void ShouldStartGame () {
		if (PopMsg != null) {
			StartCoroutine (Delay ());
		}	
	}				
}
