/*
 * Runs a three-step puzzle menu: pick a category, pick a sheet from a scrolling row built for that
 * category, then pick a difficulty. Each step's panel slides 21 units in x with iTween, left to
 * advance and right to go back. mCategorySet and mSheetSet record the current step, and
 * InteractiveControl uses them to route each touch. Picking a category builds sheet copies from
 * the Sheet template, and picking a sheet fades them out before the difficulty panel slides in.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PuzzleSelection : MenuCommon {
	public EasyFontTextMesh lblTitleCategory;
	public EasyFontTextMesh lblTitleSheet;
	public EasyFontTextMesh lblTitleDifficulty;
	public EasyFontTextMesh lblFirstCat;
	public EasyFontTextMesh lblSecondCat;
	public EasyFontTextMesh lblThirdCat;
	public EasyFontTextMesh lblFourthCat;
	public EasyFontTextMesh lblFifthCat;
	public EasyFontTextMesh lblSixthCat;
	public Transform Sheet;
	public GameObject ScrollPannel;
	/// <summary>
	/// Static, so the chosen 1-based category and sheet numbers outlive this menu instance.
	/// </summary>
	private static int mCategoryNumber = 0;
	private static int mSheetNumber = 0;
	private bool mCategorySet = false;
	private bool mSheetSet = false;
	private AudioClip mTransition;
	private List<GameObject> mSheets = new List<GameObject>();
	/// <summary>
	/// Sheet layout: the first sheet sits at x 200, each next one 450 further right, all at y 20.
	/// </summary>
	private static readonly int SCROLL_X_OFFSET = 200;
	private static readonly int SCROLL_X_SHEETS_DISTANCE = 450;
	private static readonly int SCROLL_Y_POS = 20;
	
	void Awake()
	{
		base.Awake();
		
		manager = FenteVioManager.Instance;
		mTransition = Resources.Load("sounds/puzzle/flip02") as AudioClip;
	}
	
	// Use this for initialization
	void Start () 
	{
		manager.SetButtonClickSound();
		
		mGUIElements.Add (lblTitleCategory.gameObject);
		mGUIElements.Add (lblTitleSheet.gameObject);
		mGUIElements.Add (lblTitleDifficulty.gameObject);
		mGUIElements.Add (lblFirstCat.gameObject);
		mGUIElements.Add (lblSecondCat.gameObject);
		mGUIElements.Add (lblThirdCat.gameObject);
		mGUIElements.Add (lblFourthCat.gameObject);
		mGUIElements.Add (lblFifthCat.gameObject);
		mGUIElements.Add (lblSixthCat.gameObject);

		// Collects Category1, Category2 and so on until a name finds nothing, so the numbering
		// must have no gaps.
		int lCount = 1;
		GameObject category = GameObject.Find("Category"+lCount);
		while(category)
		{
			mGUIElements.Add (category);
			category = GameObject.Find("Category"+ (++lCount));
		}

		lCount = 1;
		GameObject difficulty = GameObject.Find("Difficulty"+lCount);
		while(difficulty)
		{
			mGUIElements.Add (difficulty);
			difficulty = GameObject.Find("Difficulty"+ (++lCount));
		}

		ShowGUIElements();

		mGUIElements.Add (GameObject.Find("CategorySelection"));
		mGUIElements.Add (GameObject.Find("SheetSelection"));
		mGUIElements.Add (GameObject.Find("DifficultySelection"));

		if(manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1.0f, "TempAudio");

		// After 0.2 s, slides the category panel 21 units left into view.
		iTween.MoveAdd(GameObject.Find("CategorySelection"), iTween.Hash("x", -21, "speed", 40, "delay", 0.20f, "easetype", iTween.EaseType.easeInOutSine));
	}

	void CheckCategorySelection()
	{
		// The loop ends only through the break at the first missing CategoryN.
		for(int i = 1; i > 0; i++)
		{
			GameObject cat = GameObject.Find("Category"+i);

			if(cat != null)
			{
				RaycastHit hit;

				// Tests the ray from the current mouse position, not the position given to
				// InteractiveControl.
				if(cat.GetComponent<Collider>().Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				{
					manager.PlayButtonClickSound();

					mCategoryNumber = i;

					if(manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
						SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1.0f, "TempAudio");
						
					iTween.MoveAdd(GameObject.Find("CategorySelection"), iTween.Hash("x", -21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));

					mCategorySet = true;

					// Sheets from any earlier category were already destroyed by HideSheets when
					// going back.
					mSheets.Clear();
			
					int lScrollPosition = SCROLL_X_OFFSET;

					int lSheetCount = 1;
					// For category 3 this is "textures/puzzle/sheets/cat03/", and the first sprite
					// tried is "01_sprite".
					string lPath = "textures/puzzle/sheets/cat"+i.ToString("00")+"/";;
					Debug.Log ("Loading at path: "+lPath+lSheetCount.ToString("00") + "_sprite");

					Sprite lSprite = Resources.Load<Sprite>(lPath+lSheetCount.ToString("00") + "_sprite");
					
					// Sheets are loaded as 01, 02 and onward, and the row stops at the first
					// missing number.
					while(lSprite != null)
					{
						GameObject lNewSheet = Instantiate(Sheet).gameObject;
						lNewSheet.GetComponent<SheetSelection>().SetSheetNumber(lSheetCount);

						lNewSheet.transform.SetParent(ScrollPannel.transform, false);

						lNewSheet.GetComponent<Image>().sprite = lSprite;

						lNewSheet.GetComponent<RectTransform>().localPosition = new Vector3(lScrollPosition, SCROLL_Y_POS, lNewSheet.GetComponent<RectTransform>().position.z);

						// For category 3, sheet 2, a child named P is checked under the
						// PlayerPrefs key "0302P"; with no key, it shows the outline sprite named
						// P.
						foreach(Transform piece in lNewSheet.GetComponent<Transform>())
						{
							if(!piece.gameObject.name.Equals("pannel") && !PlayerPrefs.HasKey(i.ToString("00") + lSheetCount.ToString("00")+piece.gameObject.name))
							{
								piece.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("textures/puzzle/pieces_outlines/"+piece.gameObject.name);
							}
						}

						mSheets.Add(lNewSheet);
	
						lSprite = Resources.Load<Sprite>(lPath+(++lSheetCount).ToString("00") + "_sprite");
						lScrollPosition+= SCROLL_X_SHEETS_DISTANCE;
					}

					// After n sheets the position is 200 + 450n, so the width is 450n − 50; for 3
					// sheets that gives 1300, which leaves 200 past the last sheet at 1100.
					ScrollPannel.GetComponent<RectTransform>().sizeDelta = new Vector2(lScrollPosition + (SCROLL_X_OFFSET - SCROLL_X_SHEETS_DISTANCE), ScrollPannel.GetComponent<RectTransform>().sizeDelta.y);


					// ShowSheets runs once the slide ends, so the sheets fade in only after the
					// panel is in place.
					iTween.MoveAdd(GameObject.Find("SheetSelection"), iTween.Hash("x", -21, "speed", 40, "delay", 0, 
					                                                              "easetype", iTween.EaseType.easeInOutSine,
					                                                              "oncompletetarget", gameObject, "oncomplete", "ShowSheets"));

					// Scrolls the row back to its left end for the new category.
					ScrollPannel.transform.parent.gameObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0.0f;
				}
			}
			else
			{
				break;
			}
		}
	}



	void ShowSheets()
	{
		foreach(GameObject obj in mSheets)
		{
			VisibilityItems.ShowAllFade(obj, true, FenteVioManager.FadeTransitionTime);
		}
	}

	/// <summary>
	/// Sheets are destroyed only if no sheet was chosen; after a choice they stay hidden so
	/// BackToSheets can fade them back in.
	/// </summary>
	void HideSheets()
	{
		foreach(GameObject obj in mSheets)
		{
			VisibilityItems.HideAllFade(obj, true, FenteVioManager.FadeTransitionTime);

			if(!mSheetSet)
				Destroy(obj, 0.5f);
		}
	}

	/// <summary>
	/// Finds Difficulty1, Difficulty2 and so on the same way as the categories. A hit on any of
	/// them plays the click and calls HideGUIElements.
	/// </summary>
	void CheckDifficultySelection()
	{
		for(int i = 1; i > 0; i++)
		{
			GameObject diff = GameObject.Find("Difficulty"+i);
			
			if(diff != null)
			{
				RaycastHit hit;
				
				if(diff.GetComponent<Collider>().Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				{
					manager.PlayButtonClickSound();

					switch(i)
					{
					case 1:
						break;
					case 2:
						break;
					case 3:
						break;
					case 4:
						break;
					}

					HideGUIElements();
				}
			}
			else
			{
				break;
			}
		}
	}

	/// <summary>
	/// Routes the touch by step: category screen, then sheet row, then difficulty screen. Only the
	/// category screen uses CheckBackButtonTouched.
	/// </summary>
	protected override void InteractiveControl(Vector3 position)
	{
		if(!mCategorySet)
		{
			CheckBackButtonTouched(position, manager.Descriptor.LevelHomeMenu);

			CheckCategorySelection();
		}
		else if(!mSheetSet)
		{
			if(mBtBack.HitTest(position))
			{
				manager.PlayButtonClickSound();

				HideSheets();
				// Waits for the sheet fade to finish before sliding the panels back.
				Invoke ("BackToCategory", FenteVioManager.FadeTransitionTime);
			}
		}
		else
		{
			if(mBtBack.HitTest(position))
			{
				manager.PlayButtonClickSound();

				if(manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
					SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1.0f, "TempAudio");
				BackToSheets();
			}

			CheckDifficultySelection();
		}
	}

	/// <summary>
	/// Clears the category flag and slides both panels 21 right, which undoes the leftward moves
	/// made on entering them.
	/// </summary>
	void BackToCategory()
	{
		if(manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1.0f, "TempAudio");

		mCategorySet = false;
		iTween.MoveAdd(GameObject.Find("CategorySelection"), iTween.Hash("x", 21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveAdd(GameObject.Find("SheetSelection"), iTween.Hash("x", 21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}

	/// <summary>
	/// Slides back to the kept sheets and fades them in again when the slide ends.
	/// </summary>
	void BackToSheets()
	{
		mSheetSet = false;
		iTween.MoveAdd(GameObject.Find("SheetSelection"), iTween.Hash("x", 21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
		                                                              "oncompletetarget", gameObject, "oncomplete", "ShowSheets"));
		iTween.MoveAdd(GameObject.Find("DifficultySelection"), iTween.Hash("x", 21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}

	/// <summary>
	/// Runs after the sheet fade: it moves the sheet panel out and the difficulty panel in.
	/// </summary>
	void GoToDifficulty()
	{
		if(manager.Sounds == FenteVioManager.SoundsMode.SoundsOn)
			SoundUtilities.PlayClip2D(mTransition, Vector3.zero, 1.0f, "TempAudio");

		iTween.MoveAdd(GameObject.Find("SheetSelection"), iTween.Hash("x", -21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveAdd(GameObject.Find("DifficultySelection"), iTween.Hash("x", -21, "speed", 40, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}

	/// <summary>
	/// Sheet clicks count only on the sheet step; at any other step they do nothing.
	/// </summary>
	public void OnPointerClick(GameObject obj)
	{
		if(mCategorySet && !mSheetSet)
		{
			manager.PlayButtonClickSound();

			mSheetNumber = obj.GetComponent<SheetSelection>().GetSheetNumber();
			mSheetSet = true;

			HideSheets();
			Invoke ("GoToDifficulty", FenteVioManager.FadeTransitionTime);
		}
	}
}
