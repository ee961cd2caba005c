/*
 * Maps a SelectColor value to a Unity colour; any value without a case falls back to magenta.
 */
using UnityEngine;

public static class SelectGizmoColor 
{
	public static Color GetColor(SelectColor colorSelected)
	{
		Color color = Color.magenta;
		switch(colorSelected)
		{
			case SelectColor.magenta: 	color = Color.magenta; 	break;
			case SelectColor.cyan: 		color = Color.cyan; 	break;
			case SelectColor.yellow: 	color = Color.yellow;	break;
			case SelectColor.black: 	color = Color.black;	break;
		}
		return color;
	}
}
