using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Component that sends named events to the listeners added for each name. A listener is kept once
/// per name, and removing matches by method and target, so a new delegate of the same method removes
/// the one that was added.
/// </summary>
public class EventDispatcher : MonoBehaviour
{
	private Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	public void addEventListener(string type, EventHandlerFunction listener)
	{
		AddListener(type, listener);
	}

	public void addEventListener(string type, DataEventHandlerFunction listener)
	{
		AddListener(type, listener);
	}

	public void removeEventListener(string type, EventHandlerFunction listener)
	{
		RemoveListener(type, listener);
	}

	public void removeEventListener(string type, DataEventHandlerFunction listener)
	{
		RemoveListener(type, listener);
	}

	public void dispatch(string type)
	{
		dispatch(type, null);
	}

	/// <summary>
	/// Calls the listeners of that name in the order they were added. The list is copied first, so a
	/// listener may add or remove listeners while the event is being sent.
	/// </summary>
	public void dispatch(string type, object data)
	{
		List<Delegate> list;
		if (!this.listeners.TryGetValue(type, out list))
		{
			return;
		}
		CEvent e = new CEvent(this, data);
		foreach (Delegate listener in list.ToArray())
		{
			if (listener is EventHandlerFunction)
			{
				((EventHandlerFunction)listener)();
			}
			else
			{
				((DataEventHandlerFunction)listener)(e);
			}
		}
	}

	private void AddListener(string type, Delegate listener)
	{
		List<Delegate> list;
		if (!this.listeners.TryGetValue(type, out list))
		{
			list = new List<Delegate>();
			this.listeners[type] = list;
		}
		if (!list.Contains(listener))
		{
			list.Add(listener);
		}
	}

	private void RemoveListener(string type, Delegate listener)
	{
		List<Delegate> list;
		if (this.listeners.TryGetValue(type, out list))
		{
			list.Remove(listener);
		}
	}
}
