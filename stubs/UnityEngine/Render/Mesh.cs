// Stand-in for UnityEngine.Mesh: vertices, uv and triangles; bounds is the box around the
// vertices (recomputed when they are assigned, as in Unity). Nothing is drawn.
namespace UnityEngine
{
	public class Mesh : Object
	{
		private Vector3[] verticesValue = new Vector3[0];

		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public Bounds bounds { get; private set; }

		public Vector3[] vertices
		{
			get { return (Vector3[])this.verticesValue.Clone(); }
			set
			{
				this.verticesValue = value == null ? new Vector3[0] : (Vector3[])value.Clone();
				this.RecalculateBounds();
			}
		}

		public void RecalculateBounds()
		{
			if (this.verticesValue.Length == 0)
			{
				this.bounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = this.verticesValue[0], max = this.verticesValue[0];
			foreach (Vector3 v in this.verticesValue)
			{
				min = Vector3.Min(min, v);
				max = Vector3.Max(max, v);
			}
			this.bounds = new Bounds((min + max) * 0.5f, max - min);
		}

		/// <summary>Normals only light a mesh; nothing is lit here.</summary>
		public void RecalculateNormals()
		{
		}
	}
}
