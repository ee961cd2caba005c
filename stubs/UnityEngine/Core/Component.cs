// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the component surface, the
// enabled switch (OnEnable/OnDisable), coroutines, Invoke/InvokeRepeating and messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public bool CompareTag(string t) { return gameObject.tag == t; }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { gameObject.BroadcastMessage(methodName, value); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		private bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour && gameObject != null && gameObject.activeInHierarchy)
					Runtime.EnabledChanged((MonoBehaviour)this, value);
			}
		}
		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	/// <summary>A running coroutine: its stack of enumerators and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object waitFor;
		internal float resumeAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Runtime.Invocation> invocations = new List<Runtime.Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			coroutines.Add(c);
			Runtime.AdvanceCoroutine(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Runtime.Call(this, methodName, value);
			return r is IEnumerator ? StartCoroutine((IEnumerator)r) : null;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.stack.Count > 0 && c.stack.ToArray()[c.stack.Count - 1] == routine) StopCoroutine(c);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				IEnumerator first = c.stack.Count > 0 ? c.stack.ToArray()[c.stack.Count - 1] : null;
				// Stops any coroutine whose first routine's type name contains "<methodName>",
				// however it was started; Unity's string overload stops only coroutines that were
				// started by name.
				if (first != null && first.GetType().Name.Contains("<" + methodName + ">")) StopCoroutine(c);
			}
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Runtime.Invocation { method = methodName, due = Time.time + Math.Max(0, time), rate = repeatRate });
		}
		public void CancelInvoke() { invocations.Clear(); }
		public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking() { return invocations.Count > 0; }
		public bool IsInvoking(string methodName) { return invocations.Exists(i => i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
