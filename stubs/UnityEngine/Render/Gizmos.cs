// Stand-in for UnityEngine.Gizmos (editor drawing from OnDrawGizmos): nothing is drawn; each call
// is recorded in Gizmos.Drawn (shape, points and colour) for the tests to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Gizmos
	{
		public struct Shape
		{
			public string kind;
			public Vector3 a;
			public Vector3 b;
			public float radius;
			public Color color;
		}

		/// <summary>Every gizmo drawn so far, oldest first (readers clear it when they like).</summary>
		public static readonly List<Shape> Drawn = new List<Shape>();

		public static Color color = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Drawn.Add(new Shape { kind = "line", a = from, b = to, color = color });
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
			Drawn.Add(new Shape { kind = "sphere", a = center, radius = radius, color = color });
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
			Drawn.Add(new Shape { kind = "wirecube", a = center, b = size, color = color });
		}
	}
}
