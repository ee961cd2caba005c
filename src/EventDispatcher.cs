using PelriNia.Manager;
using UnityEngine;

/// <summary>
/// Component that sends named events to the listeners added for each name, through an
/// EventDispatcherBase whose events name this component as their dispatcher.
/// </summary>
public class EventDispatcher : MonoBehaviour
{
	private EventDispatcherBase listeners;

	private EventDispatcherBase Listeners
	{
		get { return this.listeners ?? (this.listeners = new EventDispatcherBase(this)); }
	}

	public void addEventListener(string type, EventHandlerFunction listener)
	{
		this.Listeners.addEventListener(type, listener);
	}

	public void addEventListener(string type, DataEventHandlerFunction listener)
	{
		this.Listeners.addEventListener(type, listener);
	}

	public void removeEventListener(string type, EventHandlerFunction listener)
	{
		this.Listeners.removeEventListener(type, listener);
	}

	public void removeEventListener(string type, DataEventHandlerFunction listener)
	{
		this.Listeners.removeEventListener(type, listener);
	}

	public void dispatch(string type)
	{
		this.Listeners.dispatch(type, null);
	}

	public void dispatch(string type, object data)
	{
		this.Listeners.dispatch(type, data);
	}
}
