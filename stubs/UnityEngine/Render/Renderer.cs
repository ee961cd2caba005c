// Stand-in for UnityEngine.Renderer: the enabled switch, the material (the renderer's own
// instance, made on first use of `material`), and the bounds. A renderer has no mesh here:
// the scene sets `size`, the mesh's extent in local units, and the bounds are that size times
// transform.lossyScale, centred on transform.position (rotation is ignored). A renderer beside a
// TextMesh measures the text instead (the glyph box is described in TextMesh.cs), and one beside
// a MeshFilter with a mesh takes the mesh's bounds.
namespace UnityEngine
{
	public class Renderer : Component
	{
		/// <summary>The mesh's extent in local units (set by the scene).</summary>
		public Vector3 size;

		private bool enabledValue = true;
		private Material materialValue;

		public bool enabled
		{
			get { return this.enabledValue; }
			set { this.enabledValue = value; }
		}

		/// <summary>This renderer's own material: a shared one (e.g. from the original of a clone) is copied on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (this.materialValue == null)
				{
					this.materialValue = new Material((Shader)null);
					this.materialValue.owner = this;
				}
				else if (this.materialValue.owner != this)
				{
					this.materialValue = new Material(this.materialValue);
					this.materialValue.owner = this;
				}
				return this.materialValue;
			}
		}

		/// <summary>The bounds in local units: the text of a TextMesh beside it, else the mesh of a MeshFilter, else `size` about the origin.</summary>
		public Bounds localBounds
		{
			get
			{
				TextMesh text = this.GetComponent<TextMesh>();
				if (text != null)
				{
					return text.Measure();
				}
				MeshFilter filter = this.GetComponent<MeshFilter>();
				if (filter != null && filter.mesh != null)
				{
					return filter.mesh.bounds;
				}
				return new Bounds(Vector3.zero, this.size);
			}
		}

		/// <summary>World bounds: the local bounds scaled by lossyScale and moved to transform.position.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds local = this.localBounds;
				Vector3 scale = this.transform.lossyScale;
				Vector3 worldSize = Vector3.Scale(local.size, scale);
				worldSize = new Vector3(Mathf.Abs(worldSize.x), Mathf.Abs(worldSize.y), Mathf.Abs(worldSize.z));
				return new Bounds(this.transform.TransformPoint(local.center), worldSize);
			}
		}
	}
}
