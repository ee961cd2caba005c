// Stand-in for UnityEngine.GUIElement (legacy GUI): an element drawn in screen space, and the
// hit test on its screen rectangle (pixels, origin bottom-left, y up). HitTest looks at the
// rectangle only: whether the element is enabled or active is the caller's business, as in Unity.
namespace UnityEngine
{
	public abstract class GUIElement : Behaviour
	{
		public abstract Rect GetScreenRect();

		public bool HitTest(Vector3 screenPosition)
		{
			return this.GetScreenRect().Contains(screenPosition);
		}
	}
}
