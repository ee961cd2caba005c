// The player setup scene ("MenuConfigPlayers"): SLMemoryMenuZenmezo with its three pagers, the
// data form's canvas (FadeCanvas, the name InputField, the avatar scroll), the next-player and
// validator panels and the players list, with every object the scripts look up by name.
// Panels wait off screen to the right (x 21) and the script slides them in by 21 units; the
// validator waits at x 35 and the next-player panel at y 15, where the script puts them back.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>A pager arrow (PagerController's arrowL/arrowR prefab): clickable and faded.</summary>
		[Prefab("host/MenuConfigPlayers/PagerArrow")]
		private static GameObject PagerArrow()
		{
			GameObject arrow = Build.Box("PagerArrow", null, 0, 0, 1, 1);
			arrow.AddComponent<SCFade>();
			return arrow;
		}

		[Scene("MenuConfigPlayers")]
		private static void MenuConfigPlayers()
		{
			GameObject arrow = Resources.Load<GameObject>("host/MenuConfigPlayers/PagerArrow");

			// Choosing the number of players.
			GameObject numPlayersSelection = Build.Object("NumPlayersSelection", null, 21, 0);
			PagerController pagerPlayers = Pager("PagerPlayers", numPlayersSelection, 0.5f, 2, arrow, "NumPlayersMinus", "NumPlayersPlus");
			TextMesh numPlayersText = PagerText("NumPlayersText", pagerPlayers);
			Build.Box("NumPlayerNextButton", numPlayersSelection, 0, -3, 3, 1);

			// The data form: age range, avatar, next and cancel.
			GameObject dataPlayerInput = Build.Object("DataPlayerInput", null, 21, 0);
			PagerController pagerYears = Pager("PagerYears", dataPlayerInput, 2, 2.5f, arrow, "AgeRangesMinus", "AgeRangesPlus");
			TextMesh ageRangesText = PagerText("AgeRangesText", pagerYears);
			PagerController pagerAvatar = Pager("PagerAvatar", dataPlayerInput, -0.5f, 3, arrow, "AvatarLeft", "AvatarRight");
			GameObject avatarName = Build.Object("AvatarName", dataPlayerInput, 0, -2.5f);
			avatarName.AddComponent<EasyFontTextMesh>();
			Build.Box("DataPlayerCancelButton", dataPlayerInput, -3, -4, 2.5f, 0.8f);
			Build.Box("DataPlayerNextButton", dataPlayerInput, 3, -4, 2.5f, 0.8f);

			// The form's canvas (screen space, drawn over the form, never raycast): the name field
			// and the avatar scroll, whose first child is the sheet the script copies.
			GameObject canvas = Build.Object("Canvas");
			canvas.AddComponent<RectTransform>();
			canvas.AddComponent<CanvasGroup>();
			FadeCanvas dataCanvas = canvas.AddComponent<FadeCanvas>();
			GameObject inputField = Build.Object("InputField", canvas, 0, 200);
			inputField.AddComponent<RectTransform>();
			InputField mInputField = inputField.AddComponent<InputField>();
			GameObject imageMask = Build.Object("ImageMask", canvas, 0, -40);
			imageMask.AddComponent<RectTransform>();
			imageMask.AddComponent<Image>();
			GameObject scrollPanel = Build.Object("ScrollPanel", imageMask);
			scrollPanel.AddComponent<RectTransform>();
			GameObject sheet = Build.Object("Sheet", scrollPanel);
			sheet.AddComponent<RectTransform>();
			sheet.AddComponent<Image>();
			sheet.AddComponent<SheetSelection>();

			// The panels that come and go: next player (its text is set) and the validator.
			GameObject nextPlayerPanel = Build.Object("NextPlayerPannel", null, 0, 15, -2);
			Build.Text("NextPlayerText", nextPlayerPanel, 0, 0.3f).anchor = TextAnchor.UpperCenter;
			GameObject validatorPanel = Build.Object("ValidatorPanel", null, 35, 0, -2);

			// The players list: one row per player copied from the row model, the first child of
			// "List"; a row is the avatar, the name and the delete button (its third child).
			GameObject playersList = Build.Object("PlayersList", null, 21, 0);
			GameObject list = Build.Object("List", playersList, 0, 3);
			GameObject playerData = Build.Object("PlayerData", list);
			GameObject avatar = Build.Object("Avatar", playerData, -3, 0);
			avatar.AddComponent<SpriteRenderer>().size = new Vector3(0.8f, 0.8f, 0);
			Build.Text("Name", playerData, -2, 0.2f);
			Build.Box("DeletePlayer", playerData, 3, 0, 0.8f, 0.8f);
			playerData.SetActive(false);
			Build.Box("ListPlayerCancelButton", playersList, -4, -4, 2.5f, 0.8f);
			Build.Box("ListPlayerAddButton", playersList, 0, -2.5f, 3, 0.8f).AddComponent<SCFade>();
			Build.Text("AddPlayerButtonLbl", playersList, 0, -2.3f).gameObject.AddComponent<SCFade>();
			Build.Box("ListPlayerNextButton", playersList, 4, -4, 2.5f, 0.8f);

			// The script comes after the pagers, whose Start makes the arrows it renames in its own.
			SLMemoryMenuZenmezo menu = Build.Object("MainScript").AddComponent<SLMemoryMenuZenmezo>();
			Build.Set(menu, "pagerPlayers", pagerPlayers);
			Build.Set(menu, "pagerYears", pagerYears);
			Build.Set(menu, "pagerAvatar", pagerAvatar);
			Build.Set(menu, "dataCanvas", dataCanvas);
			Build.Set(menu, "NextPlayerPanel", nextPlayerPanel);
			Build.Set(menu, "mInputField", mInputField);
			Build.Set(menu, "ValidatorPanel", validatorPanel);
			Build.Set(menu, "playerData", playerData.transform);
			Build.Set(menu, "originalSheet", sheet.transform);
			Build.Set(menu, "playersNumMin", 1);
			Build.Set(menu, "playersNumMax", ConfigTrivial.MAX_PLAYERS);
			Build.Set(menu, "numPlayersText", numPlayersText);
			Build.Set(menu, "ageRangesPlayersText", ageRangesText);
			Build.Set(menu, "ageRangesPlayers", new string[] { ConfigTrivial.AGE_3_4, ConfigTrivial.AGE_5_6, ConfigTrivial.AGE_7_8,
				ConfigTrivial.AGE_9_10, ConfigTrivial.AGE_11_13, ConfigTrivial.AGE_14_17, ConfigTrivial.AGE_18_99 });
			Build.Set(menu, "avatarName", avatarName);
		}

		/// <summary>A pager whose arrows (copies of the arrow prefab) sit at ±distance from it.</summary>
		private static PagerController Pager(string name, GameObject parent, float y, float distance, GameObject arrow, string left, string right)
		{
			PagerController pager = Build.Object(name, parent, 0, y).AddComponent<PagerController>();
			Build.Set(pager, "arrowL", arrow);
			Build.Set(pager, "arrowR", arrow);
			Build.Set(pager, "arrowsDistance", distance);
			Build.Set(pager, "arrowLName", left);
			Build.Set(pager, "arrowRName", right);
			return pager;
		}

		/// <summary>The pager's value, shown and hidden with the pager's arrows.</summary>
		private static TextMesh PagerText(string name, PagerController pager)
		{
			TextMesh text = Build.Text(name, pager.gameObject, 0, 0.3f);
			text.gameObject.AddComponent<SCFade>();
			return text;
		}
	}
}
