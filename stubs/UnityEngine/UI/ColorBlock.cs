// Stand-in for UnityEngine.UI.ColorBlock: the tints of a Selectable by state (Unity's defaults).
namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;

		public static ColorBlock defaultColorBlock
		{
			get
			{
				ColorBlock block = new ColorBlock();
				block.normalColor = Color.white;
				block.highlightedColor = new Color(245f / 255f, 245f / 255f, 245f / 255f, 1f);
				return block;
			}
		}
	}
}
