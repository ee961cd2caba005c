/*
 * Runs a pick-the-right-text question on top of SelectItemEngine, building one text mesh per
 * answer string. With placeInRows, the answers are stacked vertically, each centred on screen and
 * carrying its own collider. Otherwise each answer sits centred on a scaled background image, and
 * the backgrounds form a centred horizontal row and are what a tap hits.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectTextEngine : SelectItemEngine
{
	[SerializeField]
	[Header("-- Own Assets --")]
	private GameObject bgImage;
	[SerializeField]
	private List<string> optionsText;
	[SerializeField]
	private TextMesh textMeshAnswer;

	[SerializeField]
	private float marginTopItems = 0.5f;

	[SerializeField]
	private Vector3 scaleBgImage = new Vector3(1,1,1);

	private const float DURATION_ITEM = 0.5f;
	private const float DELAY_ITEM = 0.6f;

	/// <summary>
	/// Uses for change margin top between items (for performance and optimization)
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetMarginTop(float value)
	{
		marginTopItems = value;
	}
	
	/// <summary>
	/// Inits the component
	/// </summary>
	public void Init(string questionText = "", AudioClip soundQuestion = null, List<string> optionsText = null, 
	                 int idSuccess = 0, int idEngine = 0, Timer timer = null)
	{
		// A null list keeps the one assigned in the inspector.
		if (optionsText != null)
		{
			this.optionsText = optionsText;
		}
		
		InitAll(true, questionText, soundQuestion, idSuccess, idEngine, timer);
	}
	
	/// <summary>
	/// Inits the texts.
	/// </summary>
	protected override void InitTexts()
	{
		totalItems = optionsText.Count;
		
		for (int i = 0; i < totalItems; i++)
		{
			items.Add(new SelectItemEngine.ItemData());

			var currentItem = items[i];
			// In rows, the text mesh gets the collider. In the horizontal layout, the background
			// named with the index takes the hits instead, and only background widths go into
			// widthAll.
			if (placeInRows)
			{
				currentItem.TextMesh = MakeTextMesh(textMeshAnswer, optionsText[i], i, true);
			}
			else
			{
				currentItem.TextMesh = MakeTextMesh(textMeshAnswer, optionsText[i], i, false);
				
				currentItem.BgImage = InstantiateGameObject(bgImage, true);
				currentItem.BgImage.transform.localScale = scaleBgImage;
				currentItem.BgImage.name = i.ToString();
				
				widthAll += currentItem.BgImage.GetComponent<Renderer>().bounds.size.x;
			}
			
			items[i].Text = optionsText[i];
			currentItem.Id = i;
			
			// Margins are added in both layouts, but widthAll is read only when laying out
			// backgrounds.
			if (i > 0) widthAll += marginLeftItems;
		}
	}
	
	/// <summary>
	/// Inits the images.
	/// </summary>
	protected override void InitImages()
	{
		
	}
	
	/// <summary>
	/// Sets the positions.
	/// </summary>
	protected override void SetPositions()
	{
		float prevPosX = 0f;
		float finishY = 0f;
		
		for(int i = 0; i < totalItems; i++)
		{
			GameObject next;
			if (placeInRows)
			{
				next = items[i].TextMesh.gameObject;
				// Each row steps down by the item's own height plus marginTopItems. For example,
				// heights of 0.4 and a margin of 0.5 put item 2 at positionItems.y - 1.8.
				finishY = positionItems.y - (next.GetComponent<Renderer>().bounds.size.y  + marginTopItems) * i;
				
				next.transform.position = new Vector3(MathUtilities.GetCentralX(next.GetComponent<Renderer>().bounds.size.x), finishY, positionItems.z);
			}
			else
			{
				if (i == 0)
				{
					float iniX = isCenterItemsX ? MathUtilities.GetCentralX(widthAll) : positionItems.x;
					prevPosX = iniX;
				}
				
				next = items[i].BgImage;
				next.transform.position = new Vector3(prevPosX, positionItems.y, positionItems.z);
				prevPosX = next.transform.position.x + next.GetComponent<Renderer>().bounds.size.x + marginLeftItems;

				// The text is centred on its background: x comes from half-width differences and y
				// from half-height differences, then lowered by posYTextCorrection. A background 1
				// high and text 0.4 high give y = bg.y - 0.5 + 0.2 - 0.15 = bg.y - 0.45.
				items[i].TextMesh.transform.position = new Vector3(next.transform.position.x + next.GetComponent<Renderer>().bounds.size.x / 2  - items[i].TextMesh.GetComponent<Renderer>().bounds.size.x / 2, 
				                                                   next.transform.position.y - next.GetComponent<Renderer>().bounds.size.y / 2 + items[i].TextMesh.GetComponent<Renderer>().bounds.size.y / 2 - posYTextCorrection, 
				                                                   next.transform.position.z - 0.1f);
				
				VisibilityItems.ShowFade(items[i].TextMesh.gameObject, DURATION_ITEM, DELAY_ITEM);
			}

			// next is the text itself in rows and the background otherwise, so every visible part
			// fades in.
			VisibilityItems.ShowFade(next, DURATION_ITEM, DELAY_ITEM);
		}
	}
}
