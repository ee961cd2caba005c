// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's UI event sender. The host sends
// pointer events itself, so this only names the sender a PointerEventData is made for.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
