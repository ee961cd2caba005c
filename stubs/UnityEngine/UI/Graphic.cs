// Stand-in for UnityEngine.UI.Graphic: the base of the UI elements that draw (Text, Image), with
// their colour. Nothing is drawn.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
