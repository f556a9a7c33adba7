/*
 * Activates the SplashPArticles object every frame while this component is enabled.
 */
using UnityEngine;

public class ParticlesEnable : MonoBehaviour
{

		public GameObject SplashPArticles;
	
		void Update ()
		{
				SplashPArticles.SetActive (true);
		}
	
	
}
