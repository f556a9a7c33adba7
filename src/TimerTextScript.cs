/*
 * Counts down the shared Constants.TimeForWave each frame unless Constants.isGameSlow is set, and
 * shows its whole seconds in TimerMinutesText; RestartTimer resyncs Timing for one frame instead.
 */
using UnityEngine;

public class TimerTextScript : MonoBehaviour 
{
	public TextMesh TimerMinutesText;
	public float Timing;
	int TimeValue;
	float TimerForMinutes;
	float TimerForSeconds;
	public bool RestartTimer;
	// Use this for initialization
	void Start ()
	{
		Timing = Constants.TimeForWave;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(RestartTimer == false)
		{
			if(!Constants.isGameSlow)
			{
				Timing -= Time.deltaTime;
				Constants.TimeForWave -= Time.deltaTime;
			}
			// The cast truncates toward zero, so 9.7 shows as 9.
			TimeValue = (int)Constants.TimeForWave;
			TimerMinutesText.text =  TimeValue.ToString();
			
		}else
		{
			Timing = Constants.TimeForWave;
			RestartTimer = false;
		}
	}
	
}
