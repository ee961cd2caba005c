// The puzzle-sheet picker ("PuzzleSelection"), which no menu loads: opened with `scene
// PuzzleSelection`. Three panels wait off screen to the right (x 21) and PuzzleSelection slides
// them in and out by 21 units: the categories (Category1..6 with their labels), the sheets (a
// scroll view whose content "ScrollPannel" gets one copy of the sheet prefab a sheet) and the
// difficulties (Difficulty1..4). The scroll view maps canvas pixels to the screen's (1 unit = 76.8
// px, x 0 at the screen's left edge). The script's object is named "CustomizationPopUp": that is
// where SheetSelectionClick sends a sheet's pointer events.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Names of the pieces on every sheet (outline sprites are loaded by these names).</summary>
		private static readonly string[] PuzzlePieces = { "p1", "p2", "p3", "p4", "p5", "p6" };

		/// <summary>
		/// A sheet thumbnail: its image, number and click forwarder, the frame "pannel" and the
		/// pieces in two rows of three, each an image the script gives an outline while missing.
		/// </summary>
		[Prefab("host/PuzzleSelection/Sheet")]
		private static GameObject PuzzleSheet()
		{
			GameObject sheet = PuzzleUi("Sheet", null, 0, 0, 400, 300);
			sheet.AddComponent<Image>();
			sheet.AddComponent<SheetSelection>();
			sheet.AddComponent<SheetSelectionClick>();
			PuzzleUi("pannel", sheet, 0, 0, 400, 300).AddComponent<Image>();
			for (int i = 0; i < PuzzlePieces.Length; i++)
			{
				PuzzleUi(PuzzlePieces[i], sheet, -133 + 133 * (i % 3), 75 - 150 * (i / 3), 133, 150).AddComponent<Image>();
			}
			return sheet;
		}

		[Scene("PuzzleSelection")]
		private static void PuzzleSelectionScene()
		{
			PuzzleFaded(Build.Gui("BtnBack", null, 0.07f, 0.9f, 80, 80).gameObject);

			// Categories: two rows of three, each labelled below.
			GameObject categories = Build.Object("CategorySelection", null, 21, 0);
			EasyFontTextMesh titleCategory = PuzzleLabel("LblTitleCategory", categories, 0, 4, "Choose a category");
			EasyFontTextMesh[] categoryLabels = new EasyFontTextMesh[6];
			string[] labelNames = { "LblFirstCat", "LblSecondCat", "LblThirdCat", "LblFourthCat", "LblFifthCat", "LblSixthCat" };
			for (int i = 0; i < 6; i++)
			{
				float x = -4 + 4 * (i % 3);
				float y = 1.3f - 3.6f * (i / 3);
				PuzzleFaded(Build.Box("Category" + (i + 1), categories, x, y, 3.2f, 2.4f));
				categoryLabels[i] = PuzzleLabel(labelNames[i], categories, x, y - 1.5f, "Category " + (i + 1));
			}

			// Sheets: the scroll view and its content.
			GameObject sheets = Build.Object("SheetSelection", null, 21, 0);
			EasyFontTextMesh titleSheet = PuzzleLabel("LblTitleSheet", sheets, 0, 4, "Choose a sheet");
			GameObject scrollView = PuzzleUi("ScrollView", sheets, 0, 0, 1024, 400);
			scrollView.transform.localPosition = new Vector3(-6.667f, -0.5f, 0);
			scrollView.transform.localScale = Vector3.one / 76.8f;
			scrollView.AddComponent<ScrollRect>();
			GameObject scrollPannel = PuzzleUi("ScrollPannel", scrollView, 0, 0, 1024, 400);

			// Difficulties: one row of four.
			GameObject difficulties = Build.Object("DifficultySelection", null, 21, 0);
			EasyFontTextMesh titleDifficulty = PuzzleLabel("LblTitleDifficulty", difficulties, 0, 4, "Choose the difficulty");
			for (int i = 0; i < 4; i++)
			{
				PuzzleFaded(Build.Box("Difficulty" + (i + 1), difficulties, -4.5f + 3 * i, 0, 2.5f, 2.5f));
			}

			PuzzleSelection menu = Build.Object("CustomizationPopUp").AddComponent<PuzzleSelection>();
			menu.lblTitleCategory = titleCategory;
			menu.lblTitleSheet = titleSheet;
			menu.lblTitleDifficulty = titleDifficulty;
			menu.lblFirstCat = categoryLabels[0];
			menu.lblSecondCat = categoryLabels[1];
			menu.lblThirdCat = categoryLabels[2];
			menu.lblFourthCat = categoryLabels[3];
			menu.lblFifthCat = categoryLabels[4];
			menu.lblSixthCat = categoryLabels[5];
			menu.Sheet = Resources.Load<GameObject>("host/PuzzleSelection/Sheet").transform;
			menu.ScrollPannel = scrollPannel;
		}

		/// <summary>A UI object: a RectTransform of that size at a local position in canvas pixels.</summary>
		private static GameObject PuzzleUi(string name, GameObject parent, float x, float y, float w, float h)
		{
			GameObject go = Build.Object(name, parent, x, y);
			go.AddComponent<RectTransform>().sizeDelta = new Vector2(w, h);
			return go;
		}

		/// <summary>An EasyFont label with the text the scene gives it, faded with the menu.</summary>
		private static EasyFontTextMesh PuzzleLabel(string name, GameObject parent, float x, float y, string text)
		{
			GameObject go = Build.Object(name, parent, x, y);
			go.AddComponent<MeshRenderer>();
			EasyFontTextMesh label = go.AddComponent<EasyFontTextMesh>();
			label.Text = text;
			go.AddComponent<SCFade>();
			return label;
		}

		/// <summary>Gives the object the SCFade that the menu shows and hides it with.</summary>
		private static GameObject PuzzleFaded(GameObject go)
		{
			go.AddComponent<SCFade>();
			return go;
		}
	}
}
