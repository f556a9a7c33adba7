/*
 * Measures level time from Time.timeSinceLevelLoad, minus the time spent paused, and can report a
 * periodic tick. StartTimer sets the baseline. pause and resume must be called in pairs, because
 * resume adds the time since the last pause to paused_seconds. Toggle returns true each time
 * elapsed time has grown by at least timeDelay since the previous tick, for example 5.3 − 3.1 ≥ 2,
 * and counts those ticks.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	private int toggleCounter;
	public bool isStarted;
	public bool isPaused;
	float timeDelay;
	/// <summary>
	/// The getters return these -1 values until a first StartTimer computes seconds; reset does not
	/// clear seconds.
	/// </summary>
	double start=-1,startTime=-1;
	double seconds=-1;
	double start_paused_seconds=-1;
	double paused_seconds=-1;
	
	public void reset()
	{
		isStarted=false;
		start_paused_seconds=0;
		paused_seconds=0;
		isPaused=false;
		start = Time.timeSinceLevelLoad;
		startTime=0;
		
		toggleCounter=0;
	}
	
	public void ResetToggleCounter()
	{
		toggleCounter=0;
	}
	
	public void Stop()
	{
		reset();
		isPaused=false;
		isStarted=false;
	}
	
	public void StartTimer()
	{
		if(isStarted)
		{
			return;
		}
		reset();
		startTime=0;
		start = Time.timeSinceLevelLoad;
		isStarted=true;
		isPaused=false;
	}
	
	public void pause()
	{
		start_paused_seconds=Time.timeSinceLevelLoad;
		isPaused=true;
	}
	
	public void resume()
	{
		isPaused=false;
		paused_seconds+=Time.timeSinceLevelLoad-start_paused_seconds;
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay=t;
	}
	
	public void Increment(float t)
	{
		// Moving start later shortens the elapsed time; if start passes the current time, reset
		// runs, which also clears isStarted.
		start+=t;
		if(start>Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	public void Decrement(float t)
	{
		start-=t;
		if(start<0)
		{
			reset();
		}
	}
	
	public int GetToggleCount()
	{
		return toggleCounter;
	}
	
	public int GetElapsedTime()
	{
		if(!isPaused && isStarted)
		{
			seconds =Time.timeSinceLevelLoad-start-paused_seconds;
			return (int)seconds;
		}
		else
			return (int)seconds;
	}
	
	public float GetElapsedSeconds()
	{
		if(!isPaused && isStarted)
		{
			seconds =Time.timeSinceLevelLoad-start-paused_seconds;
			return (float)seconds;
		}
		else
			return (float)seconds;

	}

	public bool Toggle()
	{
		if(!isPaused && isStarted)
		{
			seconds =Time.timeSinceLevelLoad-start-paused_seconds;
			
			if(seconds-startTime>=timeDelay)
			{
				startTime=seconds;
				toggleCounter++;
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		
			return false;
	}
}
