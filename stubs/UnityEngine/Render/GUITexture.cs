// Stand-in for UnityEngine.GUITexture (legacy GUI): a texture drawn in screen space.
// Its screen rectangle (pixels, y up) is
//   (position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y,
//    pixelInset.width, pixelInset.height)
// with position = transform.position; the transform's scale is not used.
namespace UnityEngine
{
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 position = this.transform.position;
			return new Rect(position.x * Screen.width + this.pixelInset.x, position.y * Screen.height + this.pixelInset.y,
				this.pixelInset.width, this.pixelInset.height);
		}
	}
}
