/*
 * Runs a pick-the-right-image question. Init stores the option prefabs, then the base InitAll
 * builds one clone per option through InitImages, shuffles them and lays them out through
 * SetPositions, after which an optional sample image fades in. The caption texts and the sample
 * image are read by Init and cleared by DestroyItems, together with idSuccess, so each new round
 * needs them set again before Init. Hide and DestroyItems extend the base versions to cover the
 * captions and the sample.
 */
using UnityEngine;

public class SelectImageEngine : SelectItemEngine
{
	[SerializeField]
	[Header("-- Own Assets --")]
	private GameObject sampleImage;
	[SerializeField]
	private GameObject[] optionsImage;
	[SerializeField]
	private TextMesh textMeshInfo;

	[SerializeField]
	protected Vector3 positionSampleImage = new Vector3(0, 0.9f, -2);

	private const float DURATION_ITEM = 0.5f;
	private const float DELAY_ITEM = 0.6f;

	protected bool hasInfoTexts;
	
	private string[] infoTexts;
	private GameObject sample;
	
	
	/// <summary>
	/// Uses for change sample image
	/// </summary>
	/// <param name="sampleImage">Sample image.</param>
	public void SetSampleImage(GameObject sampleImage, Vector3 position)
	{
		this.sampleImage = sampleImage;
		positionSampleImage = position;
	}

	/// <summary>
	/// Uses for set texts that have by item
	/// </summary>
	public void SetInfoTexts(string[] infoTexts)
	{
		this.infoTexts = infoTexts;
	}

	/// <summary>
	/// Inits this instance.
	/// </summary>
	public void Init(string questionText = "", AudioClip soundQuestion = null,
	                 GameObject[] optionsImage = null, int idSuccess = 0, int idEngine = 0,
	                 Timer timer = null)
	{
		if (optionsImage != null)
		{
			this.optionsImage = optionsImage;
		}
		
		// Captions turn on only when SetInfoTexts ran first. The array needs at least one entry
		// per option, because InitImages indexes it by option index.
		if (infoTexts != null)
		{
			hasInfoTexts = true;
		}

		InitAll(false, questionText, soundQuestion, idSuccess, idEngine, timer);

		// apenas para visualizações cenográficas
		if(sampleImage != null)
		{
			// The sample is only for display. It is made after the items are built and uses the
			// same fade timing as the options.
			sample = InstantiateGameObject(sampleImage, true);
			sample.transform.position = positionSampleImage;
			VisibilityItems.ShowFade(sample, DURATION_ITEM, DELAY_ITEM);
		}
	}
	
	/// <summary>
	/// Inits the images.
	/// </summary>
	protected override void InitImages()
	{
		totalItems = optionsImage.Length;
		for (int i = 0; i < totalItems; i++)
		{
			// Entries are added in option order, so index i here is still the option index; the
			// shuffle happens later in InitAll.
			items.Add(new SelectItemEngine.ItemData());
			
			var currentItem = items[i];
			currentItem.Image = Instantiate(optionsImage[i]);
			// The collider stays on so the base raycast can hit the clone, and a hit is matched
			// against the name set below to the option index.
			currentItem.Image.GetComponent<Collider>().enabled = true;
			currentItem.Image.transform.parent = transform;
			
			var drag = currentItem.Image.GetComponent<TBDragToMove>();
			if (drag != null)
			{
				drag.enabled = false;
			}
			
			if (hasInfoTexts)
			{
				currentItem.TextMesh = MakeTextMesh(textMeshInfo, infoTexts[i], i, false);
				StringUtilities.WrappingTextMesh(currentItem.TextMesh, 4);
			}
			
			currentItem.Id = i;
			currentItem.Image.name = i.ToString();
			// widthAll sums the collider widths plus one margin between neighbours. For example,
			// three images 1 wide with margin 0.5 give 3 + 2 × 0.5 = 4, the span used to centre
			// the row.
			widthAll += currentItem.Image.GetComponent<Collider>().bounds.size.x;
			if (i > 0) widthAll += marginLeftItems;
		}
	}
	
	/// <summary>
	/// Inits the texts.
	/// </summary>
	protected override void InitTexts()
	{
		
	}
	
	/// <summary>
	/// Sets the positions.
	/// </summary>
	protected override void SetPositions()
	{
        float prevPosX = 0;
		
		for(int i = 0; i < totalItems; i++)
		{
			var nextItem = items[i].Image;
			if (i == 0)
			{
				// A centred row starts at the screen centre minus half of widthAll; otherwise it
				// starts at the configured x.
				float iniX = isCenterItemsX ? MathUtilities.GetCentralX(widthAll) : positionItems.x;
				prevPosX = iniX;
			}
				
			nextItem.transform.position = new Vector3(prevPosX, positionItems.y, positionItems.z);
			// Each next image starts one renderer width plus the margin to the right of the
			// previous one.
			prevPosX = nextItem.transform.position.x + nextItem.GetComponent<Renderer>().bounds.size.x + marginLeftItems;
			VisibilityItems.ShowFade(nextItem, DURATION_ITEM, DELAY_ITEM);
			
			if (hasInfoTexts)
			{
				// The caption is centred under its image using half-width differences, lowered by
				// posYTextCorrection, at a z 0.1 less than the image.
				items[i].TextMesh.transform.position = new Vector3(nextItem.transform.position.x + nextItem.GetComponent<Renderer>().bounds.size.x / 2  - items[i].TextMesh.GetComponent<Renderer>().bounds.size.x / 2, 
				                                                   nextItem.transform.position.y - nextItem.GetComponent<Renderer>().bounds.size.y - posYTextCorrection, 
				                                                   nextItem.transform.position.z - 0.1f);
			
				VisibilityItems.ShowFade(items[i].TextMesh.gameObject, DURATION_ITEM, DELAY_ITEM);
			}
		}
	}
	
	/// <summary>
	/// Hide this instance must be overridden.
	/// </summary>
	protected override void Hide()
	{
		base.Hide();
		
		if (hasInfoTexts)
		{
			for (int i = 0; i < totalItems; i++ )
			{
				VisibilityItems.HideFade(items[i].TextMesh.gameObject, 0.3f, 0);
			}
		}
		
		if (sample != null)
		{
			VisibilityItems.HideFade(sample, 0.3f, 0);
		}
	}

	/// <summary>
	/// Destroys the items.
	/// </summary>
	protected override void DestroyItems()
	{
		if (hasInfoTexts)
		{
			for (int i = 0; i < totalItems; i++ )
			{
				// Captions are destroyed first because base.DestroyItems sets totalItems to zero
				// and clears items, after which these references would be gone.
				Destroy(items[i].TextMesh.gameObject);
			}
		}

		sampleImage = null;
		infoTexts = null;
		idSuccess = 0;
		hasInfoTexts = false;
		
		Destroy(sample);

		base.DestroyItems();
	}
}
