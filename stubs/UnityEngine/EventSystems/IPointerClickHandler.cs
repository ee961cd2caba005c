// Stand-in for UnityEngine.EventSystems.IPointerClickHandler: receives a click (press and release
// on the same element) on a UI element.
namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
