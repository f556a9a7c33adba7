using UnityEngine;

public class PlayerMissileFireScript : MonoBehaviour
{
	

		
		// Use this for initialization
		void Start ()
		{
				
		}
		
		// Update is called once per frame
		void Update ()
		{
		

		}


}
