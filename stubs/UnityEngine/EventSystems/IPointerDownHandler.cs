// Stand-in for UnityEngine.EventSystems.IPointerDownHandler: receives a press on a UI element.
namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
