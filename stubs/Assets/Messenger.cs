// Stand-in for Messenger (the community "Advanced C# Messenger" script): listeners (Callback) added
// under an event name; Broadcast calls those of that name. Cleanup forgets them all, which the
// original's helper does when a scene loads.
using System.Collections.Generic;

public delegate void Callback();

public static class Messenger
{
	private static readonly Dictionary<string, Callback> eventTable = new Dictionary<string, Callback>();

	public static void AddListener(string eventType, Callback handler)
	{
		Callback listeners;
		eventTable.TryGetValue(eventType, out listeners);
		eventTable[eventType] = listeners + handler;
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
		Callback listeners;
		if (!eventTable.TryGetValue(eventType, out listeners))
		{
			return;
		}
		listeners -= handler;
		if (listeners == null)
		{
			eventTable.Remove(eventType);
		}
		else
		{
			eventTable[eventType] = listeners;
		}
	}

	public static void Broadcast(string eventType)
	{
		Callback listeners;
		if (eventTable.TryGetValue(eventType, out listeners))
		{
			listeners();
		}
	}

	public static void Cleanup()
	{
		eventTable.Clear();
	}
}
