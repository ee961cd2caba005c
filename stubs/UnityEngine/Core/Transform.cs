// Stand-in for UnityEngine.Transform and RectTransform: parent and children, local and world
// position and scale (world = parent's world position + parent's scale * local; rotation is
// kept as Euler angles and does not turn children), Find by name or path, child enumeration.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentValue;
		private Vector3 localPositionValue;
		private Vector3 localScaleValue = Vector3.one;
		private Vector3 localEulerValue;

		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public int GetSiblingIndex() { return parentValue == null ? 0 : parentValue.children.IndexOf(this); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Vector3 scale = lossyScale;
			SetParentRaw(p);
			if (worldPositionStays)
			{
				position = world;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScaleValue = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}
		internal void SetParentRaw(Transform p)
		{
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = p;
			if (p != null) p.children.Add(this);
		}
		internal void CopyLocalFrom(Transform t)
		{
			localPositionValue = t.localPositionValue;
			localScaleValue = t.localScaleValue;
			localEulerValue = t.localEulerValue;
		}
		/// <summary>Angles read back in [0, 360), as Unity gives them.</summary>
		private static Vector3 Normalized(Vector3 e) { return new Vector3(Mathf.Repeat(e.x, 360), Mathf.Repeat(e.y, 360), Mathf.Repeat(e.z, 360)); }
		private static float Div(float a, float b) { return Math.Abs(b) < 1e-9f ? a : a / b; }

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Vector3 lossyScale { get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); } }
		public Vector3 localEulerAngles { get { return Normalized(localEulerValue); } set { localEulerValue = value; } }
		public Vector3 eulerAngles
		{
			// The parent's and the local Euler angles are added axis by axis; Unity composes the
			// two rotations as quaternions, which gives the same result only for turns about a
			// single axis.
			get { return Normalized(parentValue == null ? localEulerValue : parentValue.eulerAngles + localEulerValue); }
			set { localEulerValue = parentValue == null ? value : value - parentValue.eulerAngles; }
		}
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerValue); } set { localEulerValue = value.eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 d = p - position, s = lossyScale;
			return new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
		}
		public void Translate(Vector3 v) { position += v; }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public void Rotate(Vector3 euler) { localEulerValue += euler; }
		public void Rotate(float x, float y, float z) { localEulerValue += new Vector3(x, y, z); }

		/// <summary>A child by name, or a path "a/b" of children; inactive ones too.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part && !c.gameObject.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentValue) if (t == p) return true; return false; }
	}

	/// <summary>uGUI's transform: a size and an anchored position (kept as the local position).</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		/// <summary>
		/// The rect is always centred on the local origin, as if the pivot were fixed at (0.5,
		/// 0.5); in Unity, the rect's offset follows the RectTransform's pivot.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}
