// Stand-in for UnityEngine.MeshRenderer: a Renderer (bounds from its size, see Renderer.cs).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
