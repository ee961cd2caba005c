// Stand-in for UnityEngine.EventSystems.PointerEventData: what the sender of a pointer event
// (here the host) says about it: the screen position and the object pressed.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public GameObject pointerPress;

		public PointerEventData(EventSystem eventSystem)
		{
		}
	}
}
