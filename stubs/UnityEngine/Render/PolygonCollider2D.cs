// Stand-in for UnityEngine.PolygonCollider2D: only its outline points (local units) are kept;
// nothing collides with it.
namespace UnityEngine
{
	public class PolygonCollider2D : Behaviour
	{
		public Vector2[] points = new Vector2[0];
	}
}
