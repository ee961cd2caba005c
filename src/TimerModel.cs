using UnityEngine;

/// <summary>
/// Time model: Controls time.
/// </summary>

public class TimerModel : EventDispatcher 
{
	private const string TICK = "Tick";
	
	private float	currentPeriod; // atual
	
	private float	totalSeconds; // total
	
	private float	elapsedTime; // intervalo
	
	private bool	isCountdown; // define se é progressivo ou regressivo
	
	private bool	finished;
	
	/// <summary>
	/// Inits the time with values
	/// </summary>
	/// <param name="totalSeconds">Total seconds.</param>
	/// <param name="isCountdown">If set to <c>true</c> is countdown.</param>
	public void Init(float totalSeconds, float elapsedTime, bool isCountdown = true)
	{
		this.totalSeconds = totalSeconds;
		this.isCountdown	= isCountdown;
		this.elapsedTime = elapsedTime;
		
		finished			= false;
		
		// The first tick steps once before showing, so a 60 s countdown starts at 61 and first
		// shows 60.
		currentPeriod = isCountdown ? totalSeconds + 1 : -1;
		
		// Ticking starts after a one-second delay.
		Invoke("StartTime", 1);
	}
	
	/// <summary>
	/// Kill this instance.
	/// </summary>
	public void Kill()
	{
		CancelInvoke("StartTime");
		CancelInvoke(TICK);
	}
	
	/// <summary>
	/// Starts the time.
	/// </summary>
	private void StartTime()
	{
		InvokeRepeating(TICK, 0, elapsedTime);
	}
	
	/// <summary>
	/// Tick with a time
	/// </summary>
	private void Tick()
	{
		if (isCountdown)
		{					
			// Exact float comparison: the end is reached only if elapsedTime divides the range
			// evenly, e.g. steps of 1.
			if(currentPeriod == 0)
			{
				Finish();
			}
			
			currentPeriod-=elapsedTime;
		}
		else
		{
			if (currentPeriod == totalSeconds)
			{
				Finish();
			}
			
			currentPeriod+=elapsedTime;
		}
		
		// The final tick still moves currentPeriod but is not shown after finishing.
		if(!finished){
			dispatch(Timer.ELAPSED_TIME, currentPeriod);
		}
	}
	
	/// <summary>
	/// Finish time
	/// </summary>
	private void Finish()
	{
		finished = true;
		
		CancelInvoke(TICK);
		
		dispatch(Timer.FINISHED_TIME);
	}
}
