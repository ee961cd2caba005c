// Stand-in for UnityEngine.UI.Selectable: the base of UI controls, with their state tints.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public ColorBlock colors = ColorBlock.defaultColorBlock;
	}
}
