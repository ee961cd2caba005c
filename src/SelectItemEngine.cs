/*
 * Shared logic for questions where the player taps one of several options, either images or text
 * meshes. InitAll builds the options through the subclass's InitImages or InitTexts, shuffles
 * them, runs the common setup with the timer, then lets SetPositions lay them out; only then is
 * input accepted. A tap is raycast, matched to an option by collider name and graded against
 * idSuccess. A right answer dispatches SUCCESS and hides after a delay. A wrong answer, or an
 * expired timer, either shows a marker at the correct option before FAILURE or fails at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SelectItemEngine : EngineCommon
{
	[SerializeField]
	protected bool isCenterItemsX = true;
	[SerializeField]
	protected Vector3 positionItems = new Vector3(0, 0.3f, -2);
	[SerializeField]
	protected float posYTextCorrection = 0.15f;
	[SerializeField]
	protected float marginLeftItems = 0.5f;
	[SerializeField]
	protected float marginTopImageCorrectOnFailure = 0.5f;
	[SerializeField]
	protected float delayHideSuccess = 0.8f;
	[SerializeField]
	protected float delayHideOnShowImageCorrect = 2f;

	[SerializeField]
	[Header("-- Common Assets --")]
	protected AudioClip soundTouched;
	[SerializeField]
	protected GameObject imageCorrectOnFailure;

	[SerializeField]
	[Header("-- Own Properties --")]
	protected int idSuccess;
	[SerializeField]
	protected float marginLeftImageCorrectOnFailure = 0;
	[SerializeField]
	protected bool placeInRows;

	/// <summary>
	/// isInit gates input. It is false while building, and also after the first accepted tap or the
	/// failure marker, so later taps are ignored.
	/// </summary>
	protected bool isInit, isText, checkHideCompleted;
	/// <summary>
	/// The total row width, built up by the subclasses' init methods and read when centring the
	/// row.
	/// </summary>
	protected float widthAll;
	protected int totalItems;
	
	protected List<ItemData> items;
	
	protected GameObject imageCorrectCurrent;

	protected abstract void InitImages();
	protected abstract void InitTexts();
	protected abstract void SetPositions();
	
	protected static readonly float Z_SIZE_COLLIDER = 2;

	/// <summary>
	/// Uses for change margin left items (for performance and optimization)
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetMarginLeft(float value)
	{
		marginLeftItems = value;
	}
	
	/// <summary>
	/// Uses for change pos y items (for performance and optimization)
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetPosYItems(float value)
	{
		positionItems = new Vector3(positionItems.x, value, positionItems.z);
	}
	
	/// <summary>
	/// Uses for change margin top image correct on failures (for performance and optimization)
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetMarginTopImageCorrectOnFailure(float value)
	{
		marginTopImageCorrectOnFailure = value;
	}

	/// <summary>
	/// Inits all.
	/// </summary>
	/// <param name="isText">If set to <c>true</c> is text.</param>
	/// <param name="questionText">Question text.</param>
	protected void InitAll(bool  isText, string questionText = "", AudioClip soundQuestion = null, int idSuccess = 0,
	                       int idEngine = 0, Timer timer = null)
	{
		if (id != idEngine) id = idEngine;
		
		this.idSuccess = idSuccess;
		
		// The failure marker is used only when its prefab is assigned.
		if (imageCorrectOnFailure != null)
		{
			hasImageCorrectOnFailure = true;
		}
		
		this.isText	= isText;
		
		updateEnabled = true;
		items = new List<ItemData>();
		isInit = checkHideCompleted = false;
		
		widthAll = 0;
		
		MakePopupItems();
		
		if (textMeshQuestion != null)
		{
			MakeQuestion(questionText, soundQuestion);
		}
		
		if (isText) InitTexts();
		else InitImages();
		
		// Shuffling changes only the display order; each ItemData keeps its Id, the option index
		// that idSuccess refers to.
		Utilities.ShuffleItems<ItemData>(items);
		CommonInit(timer);
		// Layout runs after CommonInit and the shuffle, so positions follow the shuffled order.
		SetPositions();
		
		isInit = true;
	}
	
	/// <summary>
	/// Hide this instance.
	/// </summary>
	protected override void Hide()
	{
		if (items != null)
		{
			for(int i = 0; i < totalItems; i++)
			{
				if (isText)
				{
					if (items[i].BgImage != null)
					{
						VisibilityItems.HideFade(items[i].BgImage, 0.3f, 0);
					}
					
					VisibilityItems.HideFade(items[i].TextMesh.gameObject, 0.3f, 0);
				}
				else
				{
					VisibilityItems.HideFade(items[i].Image, 0.3f, 0);
				}
			}
		}
		
		if (imageCorrectCurrent != null)
		{
			VisibilityItems.HideFade(imageCorrectCurrent, 0.3f, 0);
		}

		CommonHide();
	}
	
	/// <summary>
	/// Interactives the control.
	/// </summary>
	protected override void InteractiveControl(Ray ray)
	{
		RaycastHit hit;
		
		if (!isInit) return;

		if (Physics.Raycast(ray, out hit))
		{
			for(int i = 0; i < totalItems; i++)
			{
				// Names were set to the option index at init, so this compares the hit against
				// each Id. The first match turns off input and is graded.
				if (hit.collider.name == items[i].Id.ToString())
				{
					updateEnabled = isInit = false;

					CheckSuccess(items[i].Id, i);
					
					break;
				}
			}

			// This runs for every hit, whether or not an option was touched.
			CheckButtonTouched(ray, hit);
		}
	}

	/// <summary>
	/// Actions the specified action.
	/// </summary>
	/// <param name="action">Action.</param>
	protected override void PushAction(string action = null)
	{
		// When the timer runs out and a marker prefab is assigned, the correct option is revealed
		// and failure follows after the marker delay. Without a marker prefab, nothing happens
		// here.
		if (action == FINISHED_TIME && hasImageCorrectOnFailure)
		{
			MakeImageCorrectOnFailure();
		}
	}

	/// <summary>
	/// Checks the success.
	/// </summary>
	/// <param name="idItem">Identifier item.</param>
	/// <param name="indexItem">Index item.</param>
	private void CheckSuccess(int idItem, int indexItem)
	{
		if (idItem == idSuccess)
		{
			// SUCCESS is dispatched at once while Hide waits delayHideSuccess seconds, so the
			// effect stays visible.
			SoundUtilities.PlayClip2D(soundTouched, Vector3.zero, 1f, "TempAudio", false);
			
			var current = isText ? items[indexItem].TextMesh.gameObject : items[indexItem].Image;
			MakeMagicEffect(current);
			Invoke("Hide", delayHideSuccess);
			
			dispatch(SUCCESS);
		}
		else
		{
			if (hasImageCorrectOnFailure)
			{
				MakeImageCorrectOnFailure();
			}
			else
			{
				// Without a marker, the options fade out and Failure runs immediately.
				Hide();
				Failure();
			}
		}
	}
	
	/// <summary>
	/// Makes the image correct on failure.
	/// </summary>
	private void MakeImageCorrectOnFailure()
	{
		// This expects an item whose Id equals idSuccess; that item's object is the anchor for the
		// marker.
		var current = GetItemCorrect();
		
		isInit = false;
		
		if (soundOnFailure != null)
		{
			SoundUtilities.PlayClip2D(soundOnFailure, Vector3.zero, 1f, "TempAudio", false);
		}
		
		imageCorrectCurrent = InstantiateGameObject(imageCorrectOnFailure, true);

		float posX, posY;
		// In rows, the marker sits left of the item by its own width plus
		// marginLeftImageCorrectOnFailure, raised by half its height less the top margin.
		// Otherwise it is centred below the item. For example, an item at x 1 that is 2 wide, with
		// a marker 1 wide, gives x = 1 + 1 - 0.5 = 1.5, and y is the item's y less its height and
		// marginTopImageCorrectOnFailure.
		if (placeInRows)
		{
			posX = current.transform.position.x - imageCorrectCurrent.GetComponent<Renderer>().bounds.size.x - marginLeftImageCorrectOnFailure;
			posY = current.transform.position.y + imageCorrectCurrent.GetComponent<Renderer>().bounds.size.y / 2 - marginTopImageCorrectOnFailure;
		}
		else
		{
			posX = current.transform.position.x + current.GetComponent<Renderer>().bounds.size.x / 2 - imageCorrectCurrent.GetComponent<Renderer>().bounds.size.x / 2;
			posY = current.transform.position.y - current.GetComponent<Renderer>().bounds.size.y - marginTopImageCorrectOnFailure;
		}
		
		KillTimer();
		
		imageCorrectCurrent.transform.position = new Vector3(posX, 
		                                                     posY, 
		                                                     current.transform.position.z);
		
		VisibilityItems.ShowFade(imageCorrectCurrent);

		// FAILURE is dispatched only after delayHideOnShowImageCorrect seconds, once the marker
		// has been visible.
		Invoke("GoFailureOnFinishedShowImageCorrect", delayHideOnShowImageCorrect);
	}
	
	/// <summary>
	/// Gos the failure on finished show image correct.
	/// </summary>
	private void GoFailureOnFinishedShowImageCorrect()
	{
		Hide();
		dispatch(FAILURE);
	}
	
	/// <summary>
	/// Gets the item correct.
	/// </summary>
	/// <returns>The item correct.</returns>
	private GameObject GetItemCorrect()
	{
		GameObject correctItem = null;
		if (items != null)
		{
			// This scans the whole list instead of using an index, because the shuffle moved the
			// correct option.
			for (int i = 0; i < totalItems; i++ )
			{
				if (idSuccess == items[i].Id)
				{
					if (isText)
					{
						correctItem = items[i].TextMesh.gameObject;
					}
					else
					{
						correctItem = items[i].Image;
					}
				}
			}
		}

		return correctItem;
	}

	/// <summary>
	/// Destroys the items.
	/// </summary>
	protected override void DestroyItems()
	{
		for(int i = 0; i < totalItems; i++)
		{
			if (isText)
			{
				Destroy(items[i].TextMesh.gameObject);
				if (items[i].BgImage != null)
				{
					Destroy(items[i].BgImage);
				}
			}
			else
			{
				Destroy(items[i].Image);
			}
		}
		// Resetting the count makes later Hide and destroy loops skip the cleared list.
		totalItems = 0;
		items.Clear();

		if (imageCorrectCurrent != null)
		{
			Destroy(imageCorrectCurrent);
		}

		CommonDestroy();
	}
	
	// classes internas
	
	/// <summary>
	/// Item data class
	/// </summary>
	protected class ItemData
	{
		/// <summary>
		/// The option's index before shuffling; it is also the name of the object that receives
		/// hits.
		/// </summary>
		public int Id;
		public string Text;
		public GameObject Image;
		public TextMesh TextMesh;
		public GameObject BgImage;
	}
}
