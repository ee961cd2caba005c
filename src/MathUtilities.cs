/*
 * Converts screen positions into world positions through the main camera at its near clip plane.
 * It is used to centre content or to pin an object to a screen corner or side edge. GetCentralX
 * and GetCentralY give the screen centre, optionally shifted by half a size. GetPosition places an
 * object by its renderer bounds so that it stays fully inside the chosen edge.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Math utilities.
/// </summary>
public static class MathUtilities
{
	public const string TOP_RIGHT = "TopRight";
	public const string MIDDLE_RIGHT = "MiddleRight";
	public const string BOTTOM_RIGHT = "BottomRight";
	public const string TOP_LEFT = "TopLeft";
	public const string MIDDLE_LEFT = "MiddleLeft";
	public const string BOTTOM_LEFT = "BottomLeft";
	
	/// <summary>
	/// This default means no size was passed, so a size of exactly -1 is treated the same as an
	/// omitted one.
	/// </summary>
	private const float VOID = -1;

	private static Dictionary<string, int> db;
	
	/// <summary>
	/// Gets the central position x
	/// </summary>
	/// <returns>The central x.</returns>
	/// <param name="width">Width.</param>
	public static float GetCentralX(float width = VOID) 
	{
		// Screen.width/2 is integer division, so an odd width of 1081 samples pixel 540.
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, Camera.main.nearClipPlane));
		// With a width, the result is the left edge of a span of that width centred on screen; for
		// example, centre 0 and width 4 give -2.
		return width == VOID ? pos.x : pos.x - width / 2;
	}
	
	/// <summary>
	/// Gets the central position y.
	/// </summary>
	/// <returns>The central y.</returns>
	/// <param name="height">Height.</param>
	public static float GetCentralY(float height = VOID)
	{
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, Camera.main.nearClipPlane));
		// The half height is added, not subtracted, which gives the top edge of a vertically
		// centred span.
		return height == VOID ? pos.y : pos.y + height / 2;
	}
	
	/// <summary>
	/// Gets position relative to camera
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="gameObj">Game object.</param>
	/// <param name="typeAlign">Type align.</param>
	public static Vector3 GetPosition(GameObject gameObj, string typeAlign)
	{
		float posX = 0, posY = 0;
		
		// This needs a Renderer. The offsets default to half its size, which suits the bottom and
		// right cases unchanged.
		Vector3 dimensions = gameObj.GetComponent<Renderer>().bounds.size;
		float offsetY = dimensions.y / 2;
		float offsetX = dimensions.x / 2;
		
		// Each case picks a screen corner or edge and sets the offset signs so the object's centre
		// sits half its size inside that edge. For example, TOP_LEFT with a 2x1 object yields x =
		// left + 1 and y = top - 0.5. An unmatched value keeps pixel (0,0) and the default
		// offsets.
		switch (typeAlign)
		{
		case TOP_RIGHT:
			posX = Screen.width;
			posY = Screen.height;
			offsetY = -dimensions.y / 2;
			break;
		case MIDDLE_RIGHT:
			posX = Screen.width;
			posY = Screen.height - Screen.height / 2;
			offsetY = 0;
			break;
		case BOTTOM_RIGHT:
			posX = Screen.width;	
			break;
		case TOP_LEFT:
			posY = Screen.height;
			offsetY = -dimensions.y / 2;
			offsetX = -dimensions.x / 2;
			break;
		case MIDDLE_LEFT:
			posY = Screen.height - Screen.height / 2;
			offsetY = 0;
			offsetX = - dimensions.x / 2;
			break;
		case BOTTOM_LEFT:
			offsetX = - dimensions.x / 2;
			break;
		}
		
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(posX, posY, Camera.main.nearClipPlane));

		// The object's own z is kept, so only x and y move.
		return new Vector3(pos.x - offsetX ,pos.y + offsetY, gameObj.transform.position.z);
	}
}
