// Stand-in for UnityEngine.UI.ScrollRect: a scroll view; only its horizontal scroll position
// (0 = left edge, 1 = right edge) is kept. Nothing is laid out.
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		public float horizontalNormalizedPosition;
	}
}
