using UnityEngine;

public class ButtonDispatcher : EventDispatcher 
{	
	private GUITexture mGUITexture;
	private Rect mButtonRect;
	
	private void Awake()
	{
		mGUITexture = gameObject.GetComponent<GUITexture>();
		
		Debug.Log ("-----------> OnGUI " + mGUITexture.transform.position.x);
		Debug.Log ("-----------> OnGUI " + mGUITexture.transform.position.y);

		// The texture's rectangle on screen (position a fraction of the screen, inset in pixels, y up)
		// in GUI pixels, whose y runs down from the top.
		mButtonRect = new Rect(mGUITexture.transform.position.x * Screen.width + mGUITexture.pixelInset.x, Screen.height - mGUITexture.transform.position.y * Screen.height - mGUITexture.pixelInset.yMax, mGUITexture.pixelInset.width, mGUITexture.pixelInset.height);
	}
	
	private void OnGUI()
	{
		if(GUI.Button(mButtonRect, string.Empty))
		{
			dispatch("click", "hello");
		}
	}
}
