// Stand-in for UnityEngine.UI.Image: a UI image's sprite (and colour, from Graphic).
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
