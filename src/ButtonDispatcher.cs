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

		// Position is the inset size divided by screen size, in pixels rather than a fraction of
		// the screen.
		mButtonRect = new Rect(mGUITexture.pixelInset.width / Screen.width, mGUITexture.pixelInset.height / Screen.height, mGUITexture.pixelInset.width, mGUITexture.pixelInset.height);
	}
	
	private void OnGUI()
	{
		if(GUI.Button(mButtonRect, string.Empty))
		{
			dispatch("click", "hello");
		}
	}
}
