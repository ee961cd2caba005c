using UnityEngine;

/**
 * Create item Data with title and layout
 * Defines the height each image, bg and title of a item
 */
public class ItemData
{
	private ItemDataScaleGUI mTxt;
	private ItemDataScaleGUI mImage;
	private ItemDataScaleGUI mBg;
	
	//=================================
	// Constructor
	//=================================
	public ItemData()
	{
		mTxt = new ItemDataScaleGUI();
		mImage = new ItemDataScaleGUI();
		mBg = new ItemDataScaleGUI();
	}
	
	//=================================
	// Public API
	//=================================
	
	public ItemDataScaleGUI Txt
	{
		get { return mTxt; }
	} 
	
	public ItemDataScaleGUI Image
	{
		get { return mImage; }
	} 
	
	public ItemDataScaleGUI Bg
	{
		get { return mBg; }
	}
	
	public class ItemDataScaleGUI {
		
		public float height;
		
		public float xOffset;
		public float yOffset;
	}
}
