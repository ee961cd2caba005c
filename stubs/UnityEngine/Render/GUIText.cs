// Stand-in for UnityEngine.GUIText (legacy GUI): text drawn in screen space.
// It is measured with a fixed glyph box in pixels: font size fs = fontSize, or 16 when 0; each
// character (spaces too) is 0.5 * fs wide, each line ("\n" separates lines) fs high.
// Its anchor point is (position.x * Screen.width + pixelOffset.x, position.y * Screen.height +
// pixelOffset.y) with position = transform.position; the anchor places the box at that point
// (UpperLeft: the box runs right and down from it; y is up, as on screen).
namespace UnityEngine
{
	public class GUIText : GUIElement
	{
		private const int DefaultFontSize = 16;

		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
		public int fontSize;
		public TextAnchor anchor = TextAnchor.UpperLeft;

		public override Rect GetScreenRect()
		{
			float fs = this.fontSize > 0 ? this.fontSize : DefaultFontSize;
			float width = 0f, height = 0f;
			if (!string.IsNullOrEmpty(this.text))
			{
				string[] lines = this.text.Replace("\r", "").Split('\n');
				int longest = 0;
				foreach (string line in lines)
				{
					longest = Mathf.Max(longest, line.Length);
				}
				width = longest * 0.5f * fs;
				height = lines.Length * fs;
			}
			Vector3 position = this.transform.position;
			float x = position.x * Screen.width + this.pixelOffset.x;
			float y = position.y * Screen.height + this.pixelOffset.y;
			switch (this.anchor)
			{
				case TextAnchor.UpperCenter: case TextAnchor.MiddleCenter: case TextAnchor.LowerCenter: x -= width / 2; break;
				case TextAnchor.UpperRight: case TextAnchor.MiddleRight: case TextAnchor.LowerRight: x -= width; break;
			}
			switch (this.anchor)
			{
				case TextAnchor.UpperLeft: case TextAnchor.UpperCenter: case TextAnchor.UpperRight: y -= height; break;
				case TextAnchor.MiddleLeft: case TextAnchor.MiddleCenter: case TextAnchor.MiddleRight: y -= height / 2; break;
			}
			return new Rect(x, y, width, height);
		}
	}
}
