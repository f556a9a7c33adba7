using UnityEngine;

public class RadarRotationScript1 : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (!Constants.isGamePaused && !Constants.IsLevelCompleted && !Constants.isGameOver)
				{
						Vector3 angles = transform.localEulerAngles;
						// Turns around the local y axis, unlike RadarRotationScript, which turns
						// around z.
						angles.y -= 3;
						transform.localEulerAngles = angles;
				}
		}
}
