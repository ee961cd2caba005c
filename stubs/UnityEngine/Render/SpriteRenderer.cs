// Stand-in for UnityEngine.SpriteRenderer: a Renderer that shows a sprite.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
