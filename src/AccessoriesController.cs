using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The accessory popup ("CustomizationPopUp"), won with the accessory bonus. ShowCategories opens it
/// on the head, eyes, hands and feet buttons; tapping one lists that type's accessories as
/// thumbnails, and tapping a thumbnail puts the accessory on the player's avatar, closes the popup
/// and dispatches "accesorySelected" with the accessory id. Taps come from SheetSelectionClick on the
/// buttons and the thumbnails. Accessories are the prefabs "prefabs/Accessories/Accessory_N",
/// numbered from 1 without gaps, each typed by its Accessory component.
/// </summary>
public class AccessoriesController : EventDispatcher
{
	private const string ACCESSORY_SELECTED = "accesorySelected";
	private const string SCREEN_ID = StringsManager.ScreenIds.PLAY_SCREEN;
	private const string ACCESSORIES_PATH = "prefabs/Accessories/Accessory_";
	private const string THUMBNAILS_PATH = "textures/Accessories/Accessory_";
	private const float THUMBNAIL_X_OFFSET = 77.5f;
	private const float THUMBNAIL_X_DISTANCE = 150f;

	/// <summary>
	/// Types in the order of categoryButtons, with the text id of each button's label.
	/// </summary>
	private static readonly string[] TYPES = { "head", "eyes", "hands", "feet" };
	private static readonly string[] LABELS = { StringsManager.Customization.BTN_HEAD_LBL, StringsManager.Customization.BTN_EYES_LBL,
	                                            StringsManager.Customization.BTN_HANDS_LBL, StringsManager.Customization.BTN_FEET_LBL };

	[SerializeField]
	private Text title;
	/// <summary>
	/// Head, eyes, hands and feet, each with its label as a child Text.
	/// </summary>
	[SerializeField]
	private GameObject[] categoryButtons;
	/// <summary>
	/// Template of a thumbnail: an Image with SheetSelection and SheetSelectionClick.
	/// </summary>
	[SerializeField]
	private Transform sheet;
	[SerializeField]
	private GameObject scrollPanel;
	/// <summary>
	/// The panel shown while choosing; PlayScreen itself turns this object off and on around each
	/// question.
	/// </summary>
	[SerializeField]
	private GameObject popup;

	private Player player;
	private string currentType;
	private List<GameObject> thumbnails = new List<GameObject>();

	public void ShowCategories(Player player)
	{
		this.player = player;
		this.popup.SetActive(true);

		Dictionary<string, string> texts = ConfigTrivial.Instance.StringsManager.GetData(FenteVioManager.Instance.GetLanguageStr(), SCREEN_ID);
		this.title.text = texts[StringsManager.Customization.ACCESSORIES];
		for(int i = 0; i < this.categoryButtons.Length; i++)
		{
			this.categoryButtons[i].GetComponentInChildren<Text>().text = texts[LABELS[i]];
		}
	}

	/// <summary>
	/// Sent by SheetSelectionClick with the tapped object: a category button or a thumbnail.
	/// </summary>
	public void OnPointerClick(GameObject obj)
	{
		FenteVioManager.Instance.PlayButtonClickSound();
		int category = System.Array.IndexOf(this.categoryButtons, obj);
		if(category >= 0)
		{
			ShowAccessories(TYPES[category]);
		}
		else
		{
			SelectAccessory(obj.GetComponent<SheetSelection>().GetSheetNumber());
		}
	}

	private void ShowAccessories(string type)
	{
		ClearThumbnails();
		this.currentType = type;

		float posX = THUMBNAIL_X_OFFSET;
		int id = 1;
		GameObject accessory = Resources.Load<GameObject>(ACCESSORIES_PATH + id);
		while(accessory != null)
		{
			if(accessory.GetComponent<Accessory>().AccessoryType() == type)
			{
				GameObject thumbnail = Instantiate(this.sheet).gameObject;
				thumbnail.GetComponent<SheetSelection>().SetSheetNumber(id);
				thumbnail.transform.SetParent(this.scrollPanel.transform, false);
				thumbnail.GetComponent<Image>().sprite = Resources.Load<Sprite>(THUMBNAILS_PATH + id);
				thumbnail.transform.localPosition = new Vector3(posX, 0f, 0f);
				thumbnail.SetActive(true);
				this.thumbnails.Add(thumbnail);
				posX += THUMBNAIL_X_DISTANCE;
			}
			accessory = Resources.Load<GameObject>(ACCESSORIES_PATH + (++id));
		}
	}

	private void SelectAccessory(int id)
	{
		this.player.GetAvatar().SetAccessory(this.currentType, id);
		ClearThumbnails();
		this.popup.SetActive(false);
		dispatch(ACCESSORY_SELECTED, id);
	}

	private void ClearThumbnails()
	{
		foreach(GameObject thumbnail in this.thumbnails)
		{
			Destroy(thumbnail);
		}
		this.thumbnails.Clear();
	}
}
