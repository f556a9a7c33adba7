using UnityEngine;
using UnityEngine.UI;


public class BirdController : MonoBehaviour {

	public Slider slider;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update ()
    {
        float currentValue = slider.value;
        // The slider value becomes world Y directly, so its range bounds the bird's height.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, currentValue, gameObject.transform.position.z);
   } 

    void FixedUpdate()
    {
     
    }
}
