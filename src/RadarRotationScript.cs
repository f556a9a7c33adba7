using UnityEngine;

public class RadarRotationScript : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Sweeps three degrees per frame, so the speed depends on the frame rate.
				if (!Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver)
						transform.Rotate (0, 0, -3);
		}
}
