// Stand-in for UnityEngine.UI.Text: a UI label's text (and colour, from Graphic).
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
