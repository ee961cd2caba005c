using System;
using System.Collections.Generic;

namespace PelriNia.Manager
{
	/// <summary>
	/// The EventDispatcher surface for plain classes made with new: named events sent to the
	/// listeners added for each name, the event's dispatcher being this object (or the component it
	/// serves). A listener is kept once per name, and removing matches by method and target.
	/// </summary>
	public class EventDispatcherBase
	{
		private Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();
		private readonly object sender;

		public EventDispatcherBase()
		{
			this.sender = this;
		}

		public EventDispatcherBase(object sender)
		{
			this.sender = sender;
		}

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
		/// Calls the listeners of that name in the order they were added, walking a copy of the list
		/// so that a listener may add or remove listeners meanwhile.
		/// </summary>
		public void dispatch(string type, object data)
		{
			List<Delegate> list;
			if (!this.listeners.TryGetValue(type, out list))
			{
				return;
			}
			CEvent e = new CEvent(this.sender, data);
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
}
