// The engine's player loop for the stand-in, and the small API the host and the tests drive it
// with: scene and prefab builders, frames at a fixed step, object lifetime, coroutines, Invoke,
// messages by reflection, and where the engine's output goes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		internal class Invocation { public string method; public float due; public float rate; }
		private class PendingDestroy { public Object target; public float due; }

		private static readonly List<GameObject> scene = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<PendingDestroy> pendingDestroys = new List<PendingDestroy>();
		private static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		private static readonly Dictionary<string, GameObject> prefabAssets = new Dictionary<string, GameObject>();
		private static int building;
		private static string sceneToLoad;
		internal static AsyncOperation loadOperation;

		/// <summary>Where Debug.Log and the engine's reports go (the host prints them).</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Every line printed since the last Reset, for tests.</summary>
		public static readonly List<string> Lines = new List<string>();
		/// <summary>Exceptions thrown by scripts' callbacks (logged and skipped, as Unity does).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static string CurrentScene { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }
		/// <summary>Unity's Assets/Resources folder (the build output's Resources by default).</summary>
		public static string ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		public static void Print(string line)
		{
			Lines.Add(line);
			if (Output != null) Output(line);
		}
		/// <summary>A line about what the engine did for the game: a sound played, a URL opened.</summary>
		public static void Report(string line) { Print(line); }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
		public static bool HasScene(string name) { return scenes.ContainsKey(name); }

		/// <summary>Forgets every object, time, input and output (scene and prefab builders stay).</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) DestroyNow(go);
			scene.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			pendingAwake.Clear();
			prefabAssets.Clear();
			sceneToLoad = null;
			loadOperation = null;
			CurrentScene = null;
			QuitRequested = false;
			FrameCount = 0;
			Time.time = 0;
			Input.Clear();
			Lines.Clear();
			Errors.Clear();
			Camera.mainCamera = null;
		}

		/// <summary>Loads a scene now: drops what is not kept, then runs its builder and wakes it.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
				throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			foreach (GameObject go in scene.ToArray())
				if (!go.transform.root.gameObject.persistent) DestroyNow(go);
			CurrentScene = name;
			Print("scene: " + name);
			building++;
			try { build(); }
			finally { building--; }
			WakePending();
		}

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			// A scene that has not been registered throws an ArgumentException here, when the load
			// is asked for; Unity's scene loading logs this error instead of throwing.
			if (!scenes.ContainsKey(name))
				throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			sceneToLoad = name;
			loadOperation = op;
		}

		/// <summary>Runs frames for that much game time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		/// <summary>One frame: Start, Update, Invoke, coroutines, LateUpdate, OnGUI, destroys, scene load.</summary>
		public static void Step()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && b.isActiveAndEnabled && !b.started)
				{
					b.started = true;
					object r = Call(b, "Start", null);
					if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
				}
			Each("Update");
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b)) RunInvokes(b);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && b.gameObject.activeInHierarchy)
					foreach (Coroutine c in b.coroutines.ToArray()) if (!c.done && Ready(c)) AdvanceCoroutine(c);
			Each("LateUpdate");
			// OnGUI is called once per frame here; Unity calls it several times a frame, once for
			// each GUI event, such as layout, repaint and input.
			Each("OnGUI");
			foreach (PendingDestroy p in pendingDestroys.ToArray())
				if (p.due <= Time.time) { pendingDestroys.Remove(p); DestroyNow(p.target); }
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				AsyncOperation op = loadOperation;
				sceneToLoad = null;
				LoadScene(name);
				if (op != null) op.isDone = true;
			}
			Input.EndFrame();
			// Every frame moves the clock on by the same Time.deltaTime; in Unity, the step is the
			// measured time of the frame.
			Time.time += Time.deltaTime;
			FrameCount++;
		}

		private static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && b.started && b.isActiveAndEnabled) Call(b, message, null);
		}

		private static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject != null && !b.gameObject.destroyed; }

		private static void RunInvokes(MonoBehaviour b)
		{
			foreach (Invocation i in b.invocations.ToArray())
			{
				if (i.due > Time.time + 1e-4f || !b.invocations.Contains(i)) continue;
				if (i.rate > 0) i.due += i.rate; else b.invocations.Remove(i);
				if (b.gameObject.activeInHierarchy) Call(b, i.method, null);
			}
		}

		private static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time + 1e-4f >= c.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		/// <summary>Runs a coroutine up to its next yield.</summary>
		internal static void AdvanceCoroutine(Coroutine c)
		{
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Fail(ex); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waitFor = y;
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				if (Ready(c) && !(y == null || y is WaitForSeconds)) continue;
				return;
			}
			c.done = true;
			c.owner.coroutines.Remove(c);
		}

		internal static void Fail(Exception ex)
		{
			if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			Errors.Add(ex);
			Print(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo m;
			if (methodCache.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			methodCache[key] = m;
			return m;
		}

		/// <summary>Calls a script's method by name (private too); its return value, or null.</summary>
		internal static object Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = arg != null ? FindMethod(b.GetType(), name, true) ?? FindMethod(b.GetType(), name, false) : FindMethod(b.GetType(), name, false) ?? FindMethod(b.GetType(), name, true);
			if (m == null) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
				return m.Invoke(b, args);
			}
			catch (Exception ex) { Fail(ex); return null; }
		}

		/// <summary>SendMessage's delivery: true when the behaviour has such a method.</summary>
		internal static bool CallMessage(MonoBehaviour b, string name, object arg)
		{
			if (FindMethod(b.GetType(), name, true) == null && FindMethod(b.GetType(), name, false) == null) return false;
			object r = Call(b, name, arg);
			if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
			return true;
		}

		internal static IEnumerable<GameObject> SceneObjects() { return scene.ToArray(); }

		internal static void AddToScene(GameObject go)
		{
			if (building < 0) return;
			if (prefabBuilding > 0) { go.isAsset = true; return; }
			if (!scene.Contains(go)) scene.Add(go);
			foreach (Transform child in go.transform.children) AddToScene(child.gameObject);
			foreach (Component c in go.components)
				if (c is MonoBehaviour && !behaviours.Contains((MonoBehaviour)c)) Register((MonoBehaviour)c);
			if (building == 0) WakePending();
		}

		internal static void Register(MonoBehaviour b)
		{
			if (!behaviours.Contains(b)) behaviours.Add(b);
			pendingAwake.Add(b);
			if (building == 0 && prefabBuilding == 0) WakePending();
		}

		private static void WakePending()
		{
			foreach (MonoBehaviour b in pendingAwake.ToArray())
			{
				if (!Alive(b) || b.gameObject.isAsset) { pendingAwake.Remove(b); continue; }
				if (!b.gameObject.activeInHierarchy) continue;
				pendingAwake.Remove(b);
				if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
				if (b.enabled && Alive(b) && b.gameObject.activeInHierarchy && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable", null); }
			}
		}

		internal static void ActiveChanged(MonoBehaviour b, bool active)
		{
			if (active)
			{
				if (!b.awoken) { b.awoken = true; pendingAwake.Remove(b); Call(b, "Awake", null); }
				if (b.enabled && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable", null); }
			}
			else
			{
				b.StopAllCoroutines();
				if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null); }
			}
		}

		internal static void EnabledChanged(MonoBehaviour b, bool enabled)
		{
			if (!b.awoken) return;
			if (enabled && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable", null); }
			if (!enabled && b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null); }
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroys.Add(new PendingDestroy { target = obj, due = Time.time + Math.Max(0, t) });
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.SetParentRaw(null);
				go.destroyed = true;
				scene.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				// Destroying a Transform here destroys its whole GameObject; Unity refuses to
				// destroy a Transform component and logs an error.
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		private static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.destroyed)
			{
				if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null); }
				if (b.awoken) Call(b, "OnDestroy", null);
				b.StopAllCoroutines();
				b.CancelInvoke();
				behaviours.Remove(b);
				pendingAwake.Remove(b);
			}
			c.destroyed = true;
		}

		private static int prefabBuilding;

		/// <summary>Resources.Load of a prefab the host builds: made once, kept out of the scene.</summary>
		internal static GameObject LoadPrefab(string path)
		{
			GameObject asset;
			if (prefabAssets.TryGetValue(path, out asset) && asset != null) return asset;
			Func<GameObject> build;
			if (!prefabs.TryGetValue(path, out build)) return null;
			prefabBuilding++;
			try { asset = build(); }
			finally { prefabBuilding--; }
			MarkAsset(asset);
			prefabAssets[path] = asset;
			return asset;
		}

		private static void MarkAsset(GameObject go)
		{
			go.isAsset = true;
			scene.Remove(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour) { behaviours.Remove((MonoBehaviour)c); pendingAwake.Remove((MonoBehaviour)c); }
			foreach (Transform child in go.transform.children) MarkAsset(child.gameObject);
		}
	}
}
