// Stand-in for UnityEngine.Object: names, lifetime (a destroyed object compares equal to null),
// Destroy at the end of the frame, DontDestroyOnLoad, Instantiate with hierarchy cloning, and
// FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Identity hash codes are not guaranteed unique, so two live objects can share an ID here,
		/// unlike Unity's instance IDs.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return GetInstanceID(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Destroys at the end of this frame, or after <paramref name="t"/> seconds.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj == null) return;
			Runtime.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (obj != null) Runtime.DestroyNow(obj); }
		public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			// Here a child object's root is marked, with no message; Unity logs a warning when the
			// object is not a root.
			if (go != null) go.transform.root.gameObject.persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
		}
		/// <summary>Components (or GameObjects) of the type on active objects of the scene.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Runtime.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation, null);
		}
		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.Clone(original, null, null, parent);
		}
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, null, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone(original, position, rotation, null);
		}

		/// <summary>Called on a component's clone after its fields were copied (engine parts copy owned state).</summary>
		internal virtual void AfterClone() { }
	}

	/// <summary>
	/// Instantiate: clones a whole hierarchy. Components are created anew (field initializers run),
	/// then the fields Unity serializes are copied (public or [SerializeField], and every field of
	/// the engine's own components); references into the cloned hierarchy point at the clones.
	/// </summary>
	internal static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			// An asset that is neither a GameObject nor a component, such as a TextAsset, comes
			// back as the same instance; Unity returns a new copy.
			if (srcGo == null) return original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CreateObjects(srcGo, map);
			clone.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			foreach (object o in map.Values)
				if (o is Component) ((Component)o).AfterClone();
			if (parent != null) clone.transform.SetParent(parent, false);
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			Runtime.AddToScene(clone);
			if (original is GameObject) return clone;
			return (Object)map[original];
		}

		private static GameObject CreateObjects(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfValue = src.activeSelf;
			map[src] = go;
			// A UI object's clone keeps a RectTransform, with its size.
			if (src.transform is RectTransform) ((RectTransform)go.AddComponent(typeof(RectTransform))).sizeDelta = ((RectTransform)src.transform).sizeDelta;
			map[src.transform] = go.transform;
			go.transform.CopyLocalFrom(src.transform);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children.ToArray())
			{
				if (child.gameObject.destroyed) continue;
				GameObject childClone = CreateObjects(child.gameObject, map);
				childClone.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		private static readonly Assembly engine = typeof(Object).Assembly;

		private static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					bool serialized = t.Assembly == engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (!serialized) continue;
					object value = CopyValue(f.GetValue(src), map, t.Assembly == engine);
					if (value != Skip) f.SetValue(dst, value);
				}
			}
		}

		private static object CopyValue(object value, Dictionary<object, object> map, bool engineField)
		{
			if (value == null) return null;
			object mapped;
			if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType) return value;
			if (value is Array)
			{
				Array src = (Array)value;
				Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map, engineField), i);
				return dst;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList dst = (IList)Activator.CreateInstance(type);
				foreach (object o in (IList)value) dst.Add(CopyValue(o, map, engineField));
				return dst;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(string).Assembly)
			{
				object dst = Activator.CreateInstance(type, true);
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly)
						{
							object copy = CopyValue(f.GetValue(value), map, engineField);
							if (copy != Skip) f.SetValue(dst, copy);
						}
				return dst;
			}
			return engineField ? value : Skip;
		}

		/// <summary>A field Unity does not serialize keeps the clone's own initial value.</summary>
		private static readonly object Skip = new object();
	}
}
