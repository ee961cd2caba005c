// Stand-in for UnityEngine.TextMesh: text shown in the world by the MeshRenderer beside it.
// The text is measured with a fixed glyph box, so the renderer's bounds follow the text:
//   font size  fs = fontSize, or 16 (the font's own size) when fontSize is 0;
//   each character (spaces too) is 0.05 * fs * characterSize local units wide;
//   each line ("\n" separates lines) is 0.1 * fs * characterSize * lineSpacing high;
//   width = the longest line, height = lines * line height, depth 0; empty text measures 0.
// The anchor puts the box beside transform.position: UpperLeft means the box runs right and
// down from it, MiddleCenter centres it, LowerRight runs left and up, and so on.
// The renderer scales this local box by transform.lossyScale (see Renderer.cs).
// As in Unity, a TextMesh needs a MeshRenderer beside it (RequireComponent).
namespace UnityEngine
{
	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		private const int DefaultFontSize = 16;

		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1f;
		public int fontSize;
		public float lineSpacing = 1f;
		public TextAnchor anchor = TextAnchor.UpperLeft;

		/// <summary>The text's box in local units, placed by the anchor.</summary>
		internal Bounds Measure()
		{
			if (string.IsNullOrEmpty(this.text))
			{
				return new Bounds(Vector3.zero, Vector3.zero);
			}
			float fs = this.fontSize > 0 ? this.fontSize : DefaultFontSize;
			string[] lines = this.text.Replace("\r", "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Mathf.Max(longest, line.Length);
			}
			float width = longest * 0.05f * fs * this.characterSize;
			float height = lines.Length * 0.1f * fs * this.characterSize * this.lineSpacing;

			float x = 0f, y = 0f;
			switch (this.anchor)
			{
				case TextAnchor.UpperLeft: case TextAnchor.MiddleLeft: case TextAnchor.LowerLeft: x = width / 2; break;
				case TextAnchor.UpperRight: case TextAnchor.MiddleRight: case TextAnchor.LowerRight: x = -width / 2; break;
			}
			switch (this.anchor)
			{
				case TextAnchor.UpperLeft: case TextAnchor.UpperCenter: case TextAnchor.UpperRight: y = -height / 2; break;
				case TextAnchor.LowerLeft: case TextAnchor.LowerCenter: case TextAnchor.LowerRight: y = height / 2; break;
			}
			return new Bounds(new Vector3(x, y, 0), new Vector3(width, height, 0));
		}
	}
}
