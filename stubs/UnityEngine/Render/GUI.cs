// Stand-in for UnityEngine.GUI (immediate-mode GUI, called from OnGUI). Rects are in GUI
// coordinates: pixels from the top-left corner, y down.
namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>True when the left button was released this frame with the mouse inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			if (!Input.GetMouseButtonUp(0))
			{
				return false;
			}
			Vector3 mouse = Input.mousePosition;
			return position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}
	}
}
