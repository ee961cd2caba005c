using UnityEngine;

/// <summary>
/// Interactive controller base manage the touches and mouse to interactive tools.
/// </summary>
public abstract class InteractiveController : EventDispatcher
{
	protected FenteVioManager manager;
	protected bool updateEnabled;
	
	/// <summary>
	/// Awake this instance and init the basic props
	/// </summary>
	protected void Awake()
	{
		manager = FenteVioManager.Instance;

		updateEnabled = true;
	}
	
	/// <summary>
	/// Update this instance and control the x, y basic axis to behaviors 
	/// </summary>
	protected virtual void Update ()
	{
		if (updateEnabled)
		{
			// Only the first touch counts, and only when it ends, giving one tap per release.
			if (manager.IsTouchDevice && Input.touchCount > 0)
			{
				if (Input.touches[0].phase == TouchPhase.Ended) 
				{
					InteractiveControl(Input.touches[0].position);
				}
			}
			else if (!manager.IsTouchDevice && Input.GetMouseButtonUp(0))
			{
				InteractiveControl(Input.mousePosition);
			}
		}
	}
	
	/// <summary>
	/// Interactives the control.
	/// </summary>
	/// <param name="position">Position.</param>
	protected abstract void InteractiveControl(Vector3 position);
}
