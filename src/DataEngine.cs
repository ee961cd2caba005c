/*
 * Holds one quiz activity: its question, speech, timer and background settings, plus an option
 * list for each activity kind that callers fill through the matching setter after construction.
 * Getters flatten the stored options into arrays or lists for the screen that draws them.
 * GetIdSuccess picks a list from the type string and returns the index of its first option that
 * reports success. A getter reads only its own list, so the matching setter must run first or the
 * null list throws on Count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataEngine
{
	//CONSTANTS
	public const int DRAG_ITEMS = 0;
	public const int TARGET_ITEMS = 1;

	//VARIABLES
	private string type;
	private string speech;
	private string background;
	private float posYbackground;
	private string speechWord;
	private string question;
	private int id;
	private bool hasTimer;
	private bool multiline;
	private bool hasSpeechWord;
	private bool hasBackground;
	private List<DataSelectedText> optionsSelectedTexts;
	private List<DataDragToTarget> optionsDragToTarget;
	private List<DataSelectedImage> optionsSelectedImages;
	private List<HollowItem> optionsDragTextsToImage;
	private List<DataDragImagesToImage> optionsDragImagesToImage;

	//--------------------------
	// CONSTRUCTOR
	//--------------------------
	public DataEngine(string question, string speech, int id, bool hasTimer, string type, string speechWord, string background = "", float posYbackground = 0f, bool multiline = false)
	{
		this.question = question;
		this.speech = speech;
		this.id = id;
		this.hasTimer = hasTimer;
		this.type = type;
		this.speechWord = speechWord;
		this.background = background;
		this.posYbackground = posYbackground;
		this.multiline = multiline;
		// Presence flags are computed once here, so they reflect the constructor arguments only.
		hasSpeechWord = HasItem (speechWord);
		hasBackground = HasItem (background);
	}

	//--------------------------
	// PUBLIC METHODS
	//--------------------------
	#region PUBLIC_METHODS
	//GETTER

	public string Speech
	{
		get{ return speech;}
	}

	public float PosYBackground
	{
		get{ return posYbackground;}
	}

	public string SpeechWord
	{
		get{ return speechWord;}
	}

	public bool HasSpeechWord
	{
		get{ return hasSpeechWord;}
	}

	public bool HasBackground
	{
		get{ return hasBackground;}
	}

	public bool HasTimer
	{
		get{ return hasTimer;}
	}

	public bool Multiline
	{
		get{ return multiline;}
	}

	public string Question
	{
		get{ return question;}
	}

	public int ID
	{
		get{ return id;}
	}

	public string Type
	{
		get{ return type;}
	}

	public string Background
	{
		get{ return background;}
	}

	//SETTER

	public void SetDataDragImagesToImage(List<DataDragImagesToImage> options)
	{
		optionsDragImagesToImage = options;
	}

	public void SetDataSelectedText(List<DataSelectedText> options)
	{
		optionsSelectedTexts = options;
	}

	public void SetDataSelectedImages(List<DataSelectedImage> options)
	{
		optionsSelectedImages = options;
	}

	public void SetDataDragToTarget(List<DataDragToTarget> options)
	{
		optionsDragToTarget = options;
	}

	public void SetDataDragTextsToImageWithHollows(List<HollowItem> options)
	{
		optionsDragTextsToImage = options;
	}

	private bool HasItem(string item)
	{
		// Only the empty string counts as absent; with the default background of "" HasBackground
		// is false.
		return item == string.Empty ? false : true; 
	}

	//ACTIVITY GETTER

	//DRAG INTO TARGET
	public Dictionary<int,string[]> GetDragToTargetOptions()
	{
		// Both arrays share an index, so draggers[i] and targets[i] come from the same option; for
		// two options the result is {0: [d0, d1], 1: [t0, t1]}.
		Dictionary<int,string[]> dragToTargetOptions = new Dictionary<int, string[]>();
		string[] draggers = new string[optionsDragToTarget.Count];
		string[] targets = new string[optionsDragToTarget.Count];

		for (int i = 0; i < optionsDragToTarget.Count; i++) 
		{
			draggers [i] = optionsDragToTarget [i].Drag;
			targets [i] = optionsDragToTarget [i].Target;
		}

		dragToTargetOptions.Add (DRAG_ITEMS, draggers);
		dragToTargetOptions.Add (TARGET_ITEMS, targets);

		return dragToTargetOptions;
	}
	//DRAG TEXTS INTO IMAGE WITH HOLLOWS TYPE
	public HollowItem[] GetHollowsItems()
	{
		// Returns a new array, so resizing it does not change the stored list.
		HollowItem[] hollows = new HollowItem[optionsDragTextsToImage.Count];
		for (int i = 0; i < optionsDragTextsToImage.Count; i++) 
		{
			hollows [i] = optionsDragTextsToImage [i];
		}

		return hollows;
	}
	//SELECTED TEXT TYPE: RETURN ALL TEXTS
	public List<string> GetItemsText()
	{
		return MakeOptionsText<DataSelectedText>(optionsSelectedTexts);
	}

	//LOAD THE BACKGROUND OF THIS ACTIVITY
	public GameObject GetBackground()
	{
		// Resources.Load returns null for a path it cannot find, so callers get null rather than
		// an exception.
		return (GameObject)Resources.Load(background);
	}
	//TOUCH IMAGE OR DRAG COLOUMN TYPE: RETURN THE ALL IMAGES
	public string[] GetPathSelectedImages()
	{
		string[] images = new string[optionsSelectedImages.Count];
		for (int i = 0; i < optionsSelectedImages.Count; i++) 
		{
			images [i] = optionsSelectedImages [i].GetPathImage ();
		}
		return images;
	}
	//TOUCH IMAGE TYPE: RETURN ALL TEXTS OF IMAGES
	public string[] GetInfoTextsSelectedImages()
	{
		string[] imagesTexts = new string[optionsSelectedImages.Count];
		for (int i = 0; i < optionsSelectedImages.Count; i++) 
		{
			imagesTexts [i] = optionsSelectedImages [i].GetOptionText();
		}
		return imagesTexts;
	}

	//DRAG COLOUMN TYPE: RETURN ALL IMAGES
	public string[] GetPathDragImages()
	{
		string[] images = new string[optionsDragImagesToImage.Count];
		for (int i = 0; i < optionsDragImagesToImage.Count; i++) 
		{
			images [i] = optionsDragImagesToImage [i].GetPathImage();
		}
		return images;
	}
	//GET THE TEXTS ACCORDING THE TYPE OF OPTIONS
	private List<string> MakeOptionsText<T>(List<T> dataOptions)
	{
		List<string> optionsTextForButtons = new List<string> ();
		// Each element is cast to IDataEngine as the loop reads it; a list whose element type does
		// not implement it fails with an InvalidCastException.
		foreach (IDataEngine itemData in dataOptions) 
		{
			optionsTextForButtons.Add(itemData.GetOptionText());
		}
		return optionsTextForButtons;
	}

	//CHECK THE RESULT
	public int GetIdSuccess()
	{
		int idSuccess = 0;
		// Any type other than "touchColsImages" and "dragImagesToImage" is scored against the
		// selected-text options.
		if(type == "touchColsImages")
		{
			idSuccess = MakeIdSuccess<DataSelectedImage> (optionsSelectedImages);
		}
		else if(type == "dragImagesToImage")
		{
			idSuccess = MakeIdSuccess<DataDragImagesToImage> (optionsDragImagesToImage);

		}else{

			idSuccess = MakeIdSuccess<DataSelectedText> (optionsSelectedTexts);
		}
		return idSuccess;
	}
	//GET ID THAT MATCH THE CORRECT OPTION
	private int MakeIdSuccess<T>(List<T> dataOptions)
	{
		// Counts options until the first success: for [false, true, false] the result is 1. If
		// none succeeds, the result equals the list's count, one past the last valid index.
		int id = 0;
		foreach (IDataEngine itemData in dataOptions) 
		{
			if(itemData.GetIsSuccess()) break;
			id++;
		}
		return id;
	}
    #endregion
}
