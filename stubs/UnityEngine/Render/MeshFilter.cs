// Stand-in for UnityEngine.MeshFilter: the mesh that the MeshRenderer beside it shows (its
// bounds become the renderer's local bounds, see Renderer.cs).
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
