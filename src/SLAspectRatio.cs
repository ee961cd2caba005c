/// <summary>
/// Turns a texture's pixel size, plus an offset and a height given in centimetres on an iPad 2
/// screen, into a pixel Rect for the current screen. When Screen.dpi is known, the ratio of the
/// screen's physical height to the iPad 2 height scales the offsets and the height, and the width
/// follows from the texture's aspect ratio. When dpi reads 0, fixed iPad 2 pixel sizes and dpi are
/// used with the offsets unscaled. The Rect's origin is the screen centre, less half the texture's
/// raw pixel size, shifted by the offset.
/// </summary>
public static class SLAspectRatio
{	private static readonly float CM_PER_INCH		= 2.54f;
    
    private static readonly float IPAD2_HEIGHT_IN_CM = 14.78f;
	private static readonly float IPAD2_HEIGHT_IN_PX = 768;
    
    private static readonly float IPAD2_WIDTH_IN_PX  = 1024;
	private static readonly float IPAD2_WIDTH_IN_CM	= 19.7f;
    
    private static readonly float IPAD2_DPI			= 132;

    public static UnityEngine.Rect getRect(float textureWidthInPx, float textureHeightInPx,
									   float xOffsetInCmIpad2, float yOffsetInCmIpad2, float heightInCmIpad2)    {
		float minHeightInCm = 0;
		float spriteAspectRatio, scaleRatio = 0, xPositionInCm = 0, yPositionInCm = 0, heightInCm = 0;
		
		if (UnityEngine.Screen.dpi != 0) 
		{    
			// The screen's physical height: 768 px / 132 dpi * 2.54 is
			// about 14.78 cm, which gives a scaleRatio of 1 on an iPad 2.
			float screenHeightInCm = UnityEngine.Screen.height / UnityEngine.Screen.dpi * CM_PER_INCH;
			scaleRatio = screenHeightInCm / IPAD2_HEIGHT_IN_CM;
			xPositionInCm = scaleRatio * xOffsetInCmIpad2;
			yPositionInCm = scaleRatio * yOffsetInCmIpad2;
			heightInCm    = scaleRatio * heightInCmIpad2;

			// minHeightInCm is 0 here, so this only fires for a negative height, leaving both
			// height and scaleRatio at zero.
			if (heightInCm < minHeightInCm)
			{
					heightInCm = minHeightInCm;
					scaleRatio = minHeightInCm / heightInCmIpad2;
			} 
		}
		
		spriteAspectRatio = textureWidthInPx/ textureHeightInPx;
		if (UnityEngine.Screen.dpi != 0)
		{
		float widthInCm   = scaleRatio * spriteAspectRatio *heightInCmIpad2;      
		// Centimetres become pixels as dpi * cm / 2.54, so at 132 dpi, 2.54 cm gives 132 px.
		return new UnityEngine.Rect ((UnityEngine.Screen.width/2 - textureWidthInPx/2) + UnityEngine.Screen.dpi * xPositionInCm / CM_PER_INCH,
		                  (UnityEngine.Screen.height/2 - textureHeightInPx/2) + UnityEngine.Screen.dpi * yPositionInCm / CM_PER_INCH, 
		                  UnityEngine.Screen.dpi* widthInCm / CM_PER_INCH, UnityEngine.Screen.dpi* heightInCm / CM_PER_INCH); 
		}
		else
			return new UnityEngine.Rect ((IPAD2_WIDTH_IN_PX/2 - textureWidthInPx/2)   + IPAD2_DPI  * xOffsetInCmIpad2 / CM_PER_INCH,
		                  (IPAD2_HEIGHT_IN_PX/2 - textureHeightInPx/2) + IPAD2_DPI  * yOffsetInCmIpad2 / CM_PER_INCH,
		                  IPAD2_DPI * spriteAspectRatio * heightInCmIpad2 / CM_PER_INCH, IPAD2_DPI  * heightInCmIpad2 / CM_PER_INCH
		                  ) ; 
	}
}
