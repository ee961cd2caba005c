using UnityEngine;

/// <summary>
/// Time: Timer class is for control an instance of timer
/// </summary>
public class Timer : EventDispatcher
{
	public const string ELAPSED_TIME  = "elapsedTime";
	public const string FINISHED_TIME = "finishedTime";
	
	private const float DELAY_DESTROY = 0.5f;

	[SerializeField]
	private string title = "Time";
	[SerializeField]
	private float totalSeconds = 60f;
	[SerializeField]
	private float elapsedTime = 1f;
	[SerializeField]
private bool isCountdown = true;
	[SerializeField]
	private Vector3 positionText = new Vector3(-5.77f, 3.65f, -3);
	[SerializeField]
	private TextMesh textMesh;
	[SerializeField]
	private AudioClip soundTickTime;
	[SerializeField]
	private bool hideOnFinished;
	[SerializeField]
	private bool showOnAwake;
	
	private bool finished;
	
	private TimerModel model;
	
	private TextMesh currentTimeText;
 
	
	/// <summary>
	/// Awake this instance creates the model and set properties
	/// </summary>
	void Awake()
	{
		// The label is a separate instance, so Destroy must remove it on its own.
		currentTimeText = Instantiate(textMesh);
		currentTimeText.transform.position = positionText;
		initializeText();

		// The model is added on the same object and its events are forwarded through this
		// component.
		model = gameObject.AddComponent<TimerModel>();
		model.addEventListener(ELAPSED_TIME, ElapsedTime);
		model.addEventListener(FINISHED_TIME, FinishedTime);

		if (showOnAwake) VisibilityItems.ShowFade(currentTimeText.gameObject);
	}
	
	/// <summary>
	/// Inits label
	/// </summary>
	public void initializeText()
	{
		if (isCountdown)
		{
			SetCurrentTime(totalSeconds);
		}
		else
		{
			SetCurrentTime(0);
		}
	}
	
	/// <summary>
	/// Sets the position.
	/// </summary>
	/// <param name="position">Position.</param>
	public void SetPosition(Vector3 position)
	{
		currentTimeText.transform.position = position;
	}
	
	/// <summary>
	/// Sets the properties.
	/// </summary>
	/// <param name="totalSeconds">Total seconds.</param>
	/// <param name="isCountdown">If set to <c>true</c> is countdown.</param>
	public void SetProperties(float totalSeconds, string title = "", bool isCountdown = true, float elapsedTime = 1)
	{
		this.totalSeconds	= totalSeconds;
		this.elapsedTime = elapsedTime;
		this.title			= title;
		this.isCountdown	= isCountdown;

		// The label always shows totalSeconds here, even for count-up; StartTime resets it to 0 in
		// that case.
		SetCurrentTime(totalSeconds);
	}
	
	/// <summary>
	/// Starts the time.
	/// </summary>
	public void StartTime()
	{
		initializeText();
		VisibilityItems.ShowFade(currentTimeText.gameObject);
		model.Init(totalSeconds, elapsedTime, isCountdown);
	}
	
	/// <summary>
	/// Kill this instance.
	/// </summary>
	public void Kill()
	{
		VisibilityItems.HideFade(currentTimeText.gameObject);
		model.Kill();
	}
	
	/// <summary>
	/// On elapsd time
	/// </summary>
	/// <param name="e">CE.</param>
	private void ElapsedTime(CEvent e)
	{
		if (soundTickTime != null)
		{
			SoundUtilities.PlayClip2D(soundTickTime,  Vector3.zero, 1f, "TempAudio", false);
		}
		
		// The tick value comes as object data and is turned back into a float through its string
		// form.
		SetCurrentTime(float.Parse(e.data.ToString()));

		dispatch(ELAPSED_TIME, e.data);
	}

	/// <summary>
	/// Sets the time
	/// </summary>
	/// <param name="period">Period.</param>
	private void SetCurrentTime(float period)
	{
		// Minutes and seconds: 75 gives "1:15"; below 60, 42 gives just "42".
		float minutes = period / 60;
		if (minutes >= 1)
		{
			currentTimeText.text = title + " " + Mathf.Floor(minutes) + ":" + (period % 60).ToString("00");
		}
		else
		{
			currentTimeText.text = title + " " + period.ToString("00");
		}
	}
	
	/// <summary>
	/// Fired on time has completion
	/// </summary>
	/// <param name="e">E.</param>
	private void FinishedTime(CEvent e)
	{
		if (hideOnFinished) VisibilityItems.HideFade(currentTimeText.gameObject);
		dispatch(FINISHED_TIME);
	}
	
	/// <summary>
	/// Destroy remove the instance on parent
	/// </summary>
	private void OnDestroy()
	{
		if (currentTimeText != null) Destroy(currentTimeText.gameObject);
	}
}
