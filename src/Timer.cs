/*
 * Measures seconds since StartTimer using Time.timeSinceLevelLoad, minus the time spent paused,
 * and can report when a set interval has passed. StartTimer only starts the timer when isStarted
 * is false, and Stop or reset clears that flag again. Each pause/resume pair adds the length of
 * the pause to paused_seconds. Toggle returns true at most once per timeDelay, because it stores
 * the elapsed value at which it last fired.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	private double start = -1, startTime = -1,seconds = -1, start_paused_seconds = -1, paused_seconds = -1;	
	public bool isStarted, isPaused;
	float timeDelay;

	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0 ;
		paused_seconds = 0 ;
		isPaused = false ;
		start = Time.timeSinceLevelLoad ;
		startTime = 0 ;
      
	}
  public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;
	}


	public void StartTimer()
	{
		if (!isStarted)
		{
		reset();
		startTime = 0;
        start = Time.timeSinceLevelLoad ;
        isStarted = true;
        isPaused = false ;
		}
	}

	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	public void resume()
	{
	  isPaused = false;
      paused_seconds +=  Time.timeSinceLevelLoad - start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
	   timeDelay = t;	
	}
	public void Increment(float t)
	{
	   start += t;
	   if (start > Time.timeSinceLevelLoad)
	   reset();
	}
	
	
	
	public void Decrement(float t)
	{
		start -= t;
		if(start < 0)
		reset();
	}
	
	public int GetElapsedTime()
	{
		if (!isPaused && isStarted)
		{
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds ;
		}
		else
			return (int)seconds ;
	}

	public float GetElapsedSeconds()
	{
		 if (!isPaused && isStarted)
		{
			seconds =Time.timeSinceLevelLoad - start - paused_seconds;
			
	  		return (float)seconds ;
		}
		else
			return (float)seconds ;
		
	}



	public bool Toggle()
	{
	
		if (!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// For example, with timeDelay 2 and startTime 0, an elapsed time of 2.3 returns true
			// and moves startTime to 2.3, so the next true comes at 4.3 or later.
			if( (seconds - startTime) >= timeDelay){
				startTime = seconds;
				return true;
			}
			else{
				return false;
		   }
		}
	  else
			return false ;
	}
	
}
