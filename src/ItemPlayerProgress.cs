/*
 * Shows one player's row on a progress screen: name, avatar texture, score percentage and a
 * category icon for each category. Awake hides all coloured icons, Show fades the grey set in and
 * then, for each category the player has, turns on the coloured icon and turns off the grey one
 * whose IdGameObject id matches. Hide fades every part out.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemPlayerProgress : MonoBehaviour
{
	[SerializeField] private TextMesh namePlayer;
	[SerializeField] private TextMesh percentage;
	[SerializeField] private GameObject avatar;
	[SerializeField] private GameObject CategoriesColor;
	[SerializeField] private GameObject CategoriesGrey;

	//--------------------------
	// AWAKE
	//--------------------------
	void Awake()
	{
		// Starting with every coloured icon inactive makes only won categories appear colour.
		foreach (Transform item in CategoriesColor.GetComponent<Transform>()) 
		{
			item.gameObject.SetActive(false);
		}
	}
	//--------------------------
	// PUBLIC METHODS
	//--------------------------
	#region PUBLIC_MEHTODS
	//SET PLAYER NAME
	public void SetPlayer(Player player)
	{
		namePlayer.text = player.GetPlayerName();
		// The texture path ends with the avatar id, so avatar 3 loads
		// "textures/List/AvatarSprite_3".
		avatar.GetComponent<Renderer>().material.mainTexture = Resources.Load("textures/List/AvatarSprite_"+ player.GetIdAvatar()) as Texture;
	}

	//SHOW
	public void Show(Player player)
	{
		percentage.text = player.Score.ToString() + "%";
		// Grey icons fade in before the won ones are switched, so a won category ends coloured.
		VisibilityItems.ShowAllFade(CategoriesGrey,false,0.3f);
		VisibilityItems.ShowFade(namePlayer.gameObject,0.3f);
		VisibilityItems.ShowFade(percentage.gameObject,0.3f);
		VisibilityItems.ShowFade(avatar,0.3f);
		FindCategoriesWon(player);
	}
	//HIDE
	public void Hide()
	{
		VisibilityItems.HideFade(namePlayer.gameObject,0.3f);
		VisibilityItems.HideFade(percentage.gameObject,0.3f);
		VisibilityItems.HideFade(avatar,0.3f);
		VisibilityItems.HideAllFade(CategoriesColor,false,0.3f);
		VisibilityItems.HideAllFade(CategoriesGrey,false,0.3f);
	}
	#endregion
	
	//--------------------------
	// PRIVATE METHODS
	//--------------------------	
	#region PRIVATE_METHODS
	//FIND ALL CATEGORIES OF PLAYERS WON
	private void FindCategoriesWon(Player player)
	{
		List<string> categories = player.Categories;
		foreach (string id in categories) 
		{
			EnableCategory(CategoriesColor,id,true);
			EnableCategory(CategoriesGrey,id,false);

			Debug.Log("Jugador " + player.GetPlayerName() + " categoria " + id);
		}
	}
	// ENABLED/DESABLED CATEGORIES
	private void EnableCategory(GameObject parentCategory, string idCategory, bool isEnable)
	{
		string id;
		
		foreach (Transform item in parentCategory.GetComponent<Transform>()) 
		{
			// Every child needs an IdGameObject component, or this line throws.
			id = item.gameObject.GetComponent<IdGameObject>().Id;
			if(idCategory == id)
			{
				// Matching ids are set active for colour and inactive for grey, so each won
				// category shows once.
				item.gameObject.SetActive(isEnable);
				if(isEnable)
				{
					VisibilityItems.ShowFade(item.gameObject,0.3f);
				}
			}
		}
	}
	#endregion
}
