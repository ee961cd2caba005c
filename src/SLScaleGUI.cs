/*
 * Sizes and places a legacy GUITexture or GUIText, with sizes given in centimetres on an iPad 2
 * screen, to fit the current screen's physical size. This runs in Awake and again on each call to
 * makeScaleAndPosition. A GUITexture gets a pixelInset; a GUIText gets a pixelOffset and a font
 * size taken from the height. The scaling matches SLAspectRatio, except that minHeightInCm is a
 * settable lower bound here.
 */
using UnityEngine;

public class SLScaleGUI : MonoBehaviour {

	enum GUIType { GUITexture, GUIText };
	
	public int textureWidthInPx;
	public int textureHeightInPx;
		
	public float heightInCmIpad2;
	public float minHeightInCm;
	public float xOffsetInCmIpad2;
	public float yOffsetInCmIpad2;
	
	
		
	private GUIType mType;
	
	private static readonly float CM_PER_INCH		= 2.54f;
    private static readonly float IPAD2_HEIGHT_IN_CM = 14.78f;
	private static readonly float IPAD2_WIDTH_IN_CM	= 19.7f;
    private static readonly float IPAD2_DPI			= 132f;
	
	void Awake()
	{
		makeScaleAndPosition();
		
	}
	
	public void makeScaleAndPosition()
	{
		GUITexture guiTx = gameObject.GetComponent<GUITexture>();
		GUIText guiText = gameObject.GetComponent<GUIText>();
		
		// A GUITexture wins when both exist; with neither, mType keeps its last value, at first
		// GUITexture, the enum's default.
		if(guiTx != null)
		{
			mType = GUIType.GUITexture;
		}else if(guiText != null)
		{
			mType = GUIType.GUIText;
		}
		
		float scaleRatio = 0;
		float xPositionInCm = 0, yPositionInCm = 0, heightInCm = 0;
		
		if (Screen.dpi != 0) 
		{
		    float screenHeightInCm = Screen.height / Screen.dpi * CM_PER_INCH;		
		    scaleRatio = screenHeightInCm / IPAD2_HEIGHT_IN_CM;
		    xPositionInCm = scaleRatio * xOffsetInCmIpad2;
		    yPositionInCm = scaleRatio * yOffsetInCmIpad2;
		    heightInCm    = scaleRatio * heightInCmIpad2;

		    // Raising the height to the minimum also recomputes scaleRatio so the width keeps the
		    // aspect ratio, while the offsets keep the earlier ratio: an iPad 2 height of 2 cm at
		    // ratio 0.5 gives 1 cm, and with a minimum of 1.5 the height becomes 1.5 and
		    // scaleRatio 0.75.
		    if (heightInCm < minHeightInCm) {
				heightInCm = minHeightInCm;
				scaleRatio = minHeightInCm / heightInCmIpad2;
		    } 
		}
		
	    switch(mType) {
			#region GUI_TEXTURE	
			case GUIType.GUITexture:
				
				// Only when both are 0 does the texture's own size supply the aspect ratio.
				if(textureWidthInPx == 0 && textureHeightInPx == 0)
				{
					textureWidthInPx = guiTx.texture.width;
					textureHeightInPx = guiTx.texture.height;
				}
			
				float spriteAspectRatio = (float)textureWidthInPx/ (float)textureHeightInPx;
				
				if (Screen.dpi != 0)
				{
					float widthInCm   = scaleRatio * spriteAspectRatio * heightInCmIpad2;
	    		
					guiTx.pixelInset = new Rect ( Screen.dpi * xPositionInCm / CM_PER_INCH, Screen.dpi * yPositionInCm / CM_PER_INCH, 
					                              Screen.dpi * widthInCm / CM_PER_INCH, Screen.dpi * heightInCm / CM_PER_INCH);              
				}
				else
					guiTx.pixelInset = new Rect ( IPAD2_DPI * xOffsetInCmIpad2 / CM_PER_INCH, 
					                              IPAD2_DPI * yOffsetInCmIpad2 / CM_PER_INCH,
		    	                                  IPAD2_DPI * spriteAspectRatio * heightInCmIpad2 / CM_PER_INCH,
					                              IPAD2_DPI * heightInCmIpad2 / CM_PER_INCH);
				
	    	break;
	    	#endregion
			
			#region GUI_TEXT	
			case GUIType.GUIText:			
				
				if (Screen.dpi != 0)
				{
					guiText.pixelOffset = new Vector2 (Screen.dpi * xPositionInCm / CM_PER_INCH, Screen.dpi * yPositionInCm / CM_PER_INCH);
					
					// Font size is the height in pixels rounded up: 1 cm at 132 dpi is 51.97, so
					// 52.
					guiText.fontSize = (int)Mathf.Ceil(Screen.dpi * heightInCm / CM_PER_INCH); 
				}else{
					guiText.pixelOffset =  new Vector2 (IPAD2_DPI * xOffsetInCmIpad2 / CM_PER_INCH, IPAD2_DPI * yOffsetInCmIpad2 / CM_PER_INCH);
					
					guiText.fontSize =  (int)Mathf.Ceil(IPAD2_DPI * heightInCmIpad2 / CM_PER_INCH);
				}
				
				
				
	    	break;
	    	#endregion
	    }

	}
	
	void Update () {
	}
}
