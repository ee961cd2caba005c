// Stand-in for EasyFontTextMesh (the EasyFont asset's text component): keeps the text, font size and
// character size the scripts set. The text is what the host's "show" lists; nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	[SerializeField] private string text = "";
	[SerializeField] private int fontSize = 16;
	[SerializeField] private float size = 16f;

	public string Text
	{
		get
		{
			return this.text;
		}
		set
		{
			this.text = value;
		}
	}

	public int FontSize
	{
		get
		{
			return this.fontSize;
		}
		set
		{
			this.fontSize = value;
		}
	}

	public float Size
	{
		get
		{
			return this.size;
		}
		set
		{
			this.size = value;
		}
	}
}
