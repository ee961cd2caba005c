// Stand-in for UnityEngine.GameObject: components, activation (Awake/OnEnable/OnDisable as
// objects turn on and off), Find by name or "a/b" path, and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool persistent;
		internal bool isAsset;
		private Transform transformValue;

		/// <summary>
		/// A plain field, so any string is kept; Unity rejects setting a tag that is not defined in
		/// its tag list.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is accepted here; Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			this.transformValue = new Transform();
			this.transformValue.gameObject = this;
			this.components.Add(this.transformValue);
			if (addToScene) Runtime.AddToScene(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformValue; t != null; t = t.parent)
					if (!t.gameObject.activeSelfValue) return false;
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			List<MonoBehaviour> before = Behaviours(true);
			bool[] was = before.ConvertAll(b => b.gameObject.activeInHierarchy).ToArray();
			activeSelfValue = value;
			for (int i = 0; i < before.Count; i++)
			{
				bool now = before[i].gameObject.activeInHierarchy;
				if (now != was[i]) Runtime.ActiveChanged(before[i], now);
			}
		}

		internal List<MonoBehaviour> Behaviours(bool hierarchy)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components)
				if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			if (hierarchy)
				foreach (Transform child in transformValue.children.ToArray())
					list.AddRange(child.gameObject.Behaviours(true));
			return list;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(transformValue is RectTransform))
				return ReplaceTransform(new RectTransform());
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			// As in Unity, a new box collider fits the renderer beside it (e.g. a TextMesh's text).
			Renderer r = c is BoxCollider ? GetComponent<Renderer>() : null;
			if (r != null && r.localBounds.size != Vector3.zero) { ((BoxCollider)c).size = r.localBounds.size; ((BoxCollider)c).center = r.localBounds.center; }
			components.Add(c);
			if (c is MonoBehaviour && !isAsset) Runtime.Register((MonoBehaviour)c);
			return c;
		}

		private Transform ReplaceTransform(Transform t)
		{
			Transform old = transformValue;
			t.gameObject = this;
			t.CopyLocalFrom(old);
			t.SetParentRaw(old.parent);
			old.SetParentRaw(null);
			foreach (Transform child in old.children.ToArray()) child.SetParentRaw(t);
			components[components.IndexOf(old)] = t;
			transformValue = t;
			return t;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		private static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToArray())
				Collect(child.gameObject, list, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in Behaviours(false))
				received |= Runtime.CallMessage(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in Behaviours(true))
				if (b.gameObject.activeInHierarchy) received |= Runtime.CallMessage(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public bool CompareTag(string t) { return tag == t; }

		/// <summary>The first active object with that name; "a/b" finds a child b of an object a.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in Runtime.SceneObjects())
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (name.StartsWith("/") && go.transform.parent != null) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined just matches nothing and gives null here, whereas Unity
			// throws for an undefined tag.
			foreach (GameObject go in Runtime.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
