/*
 * Measures level time from Time.timeSinceLevelLoad and fires periodic ticks. StartTimer records
 * the start stamp, and pause and resume add each paused span to paused_seconds. Elapsed time is
 * now minus start minus paused_seconds. Toggle returns true once every timeDelay seconds set by
 * SetTimeDuration and counts each tick.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	private double start = -1; //Level time stamp for when the timer started
	private double startTime = -1;
	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	private int toggleCounter=0;
	public bool isStarted=false;
	public bool isPaused=false;
	private float timeDelay=0.0f;

	public Timer() {
	}

	public void reset()
	{
		isStarted=false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		// The paused total is cleared along with start, so later readings count from this call.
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
		reset ();
		isPaused=false;
		isStarted=false;
	}
	public void StartTimer()
	{
		if(isStarted)
			return;
		
		reset();

		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
		
	}
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad; 
		isPaused = true;
	}
	public void resume()
	{
		isPaused = false;
		// Relies on pause having stamped start_paused_seconds; a 3-second pause adds 3.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
		timeDelay=t;
	}

	public void Increment(float t)
	{
		// Moving start later shortens the elapsed time; if start passes now, the timer is reset
		// instead.
		start += t;
		if( start > Time.timeSinceLevelLoad )
			reset();
	}

	public void Decrement(float t)
	{
		start -= t;
		if( start < 0.0f )
			reset();
	}
	
	public int GetToggleCount()
	{
		return toggleCounter;
	}

	public int GetElapsedTime()
	{
		// While paused or stopped, this returns the last computed value, which is -1 before any
		// reading.
		if ((isPaused==false) && (isStarted==true))
		{
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;	
			return (int)seconds;
		}
		else
			return (int)seconds;
		
	}

	public float GetElapsedSeconds()
	{
		if ((isPaused==false) && (isStarted==true))
		{
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;	
			return (float)seconds;
		}
		else
			return (float)seconds;
		
	}

	public bool Toggle()
	{
		if ((isPaused==false) && (isStarted==true))
		{
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;	
			// With timeDelay 2, startTime 2 and elapsed 4.5, the gap of 2.5 fires and startTime
			// becomes 4.5. The next tick then needs elapsed 6.5.
			if((seconds-startTime)>=timeDelay)
			{
				startTime=seconds;
				toggleCounter=toggleCounter+1;
				return true;
			}
			else
				return false;
		}
		else
			return false;
	}
}
