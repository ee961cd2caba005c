// The info scenes: the hub (TaleChooseInfo) and its three text screens (TaleForParents,
// TaleInstructions, TaleInfo). Each text screen is laid out alike: "Screen01" at the origin holds
// the drag area (its collider, deep enough to sit in front of the text), the visible window
// "ScrollBounds" (7 units high about the origin) and the scrolling TextMesh "ScrollText", whose
// top edge is its origin; the menu script's object carries the FingerGestures drag recognizer,
// which sends it OnDrag. Titles are GUIText; buttons are GUITexture in the screen's corners.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		[Scene("TaleChooseInfo")]
		private static void TaleChooseInfo()
		{
			InfoFaded(Build.Gui("BtnBack", null, 0.07f, 0.9f, 80, 80).gameObject);
			InfoLabel("TextTitleChooseInfo", 0.5f, 0.95f, 40, TextAnchor.UpperCenter);
			float y = 0.65f;
			foreach (string choice in new string[] { "ForParents", "Instructions", "Credits" })
			{
				InfoFaded(Build.Gui("Btn" + choice, null, 0.5f, y, 360, 100).gameObject);
				InfoFaded(InfoLabel("Text" + choice, 0.5f, y, 28, TextAnchor.MiddleCenter).gameObject);
				y -= 0.2f;
			}
			Build.Object("TaleChooseInfo").AddComponent<MenuChooseInfo>();
		}

		[Scene("TaleForParents")]
		private static void TaleForParents()
		{
			InfoLabel("TextForParents", 0.5f, 0.97f, 32, TextAnchor.UpperCenter);
			GameObject screen = InfoScreen();
			GameObject go = Build.Object("TaleForParents");
			MenuForParents menu = go.AddComponent<MenuForParents>();
			go.AddComponent<DragRecognizer>();
			menu.Screens = new GameObject[] { screen };
			menu.BackgroundOccluders = new GameObject[0];
			menu.ButtonHome = Build.Gui("ButtonHome", null, 0.07f, 0.9f, 80, 80);
			menu.TextForParents = InfoScrollText(screen);
		}

		[Scene("TaleInstructions")]
		private static void TaleInstructions()
		{
			InfoLabel("TextInstructions", 0.5f, 0.97f, 32, TextAnchor.UpperCenter);
			GameObject screen = InfoScreen();
			GameObject go = Build.Object("TaleInstructions");
			MenuInstructions menu = go.AddComponent<MenuInstructions>();
			go.AddComponent<DragRecognizer>();
			menu.Screens = new GameObject[] { screen };
			menu.BackgroundOccluders = new GameObject[0];
			menu.ButtonHome = Build.Gui("ButtonHome", null, 0.07f, 0.9f, 80, 80);
			menu.ButtonNav = Build.Gui("ButtonNav", null, 0.93f, 0.9f, 80, 80);
			menu.TextInstructions = InfoScrollText(screen);
			// The narration clips by language slot: Spanish, English, French.
			menu.FinalClips = new AudioClip[] { AudioClip.Create("instructions_es", 0f), AudioClip.Create("instructions_en", 0f), AudioClip.Create("instructions_fr", 0f) };
			// The tale music object, whose menu volume the home button restores (unless one was kept).
			if (GameObject.Find("UI_TaleMusic") == null)
			{
				GameObject music = Build.Object("UI_TaleMusic");
				music.AddComponent<AudioSource>();
				music.AddComponent<SLTaleMusic>();
			}
		}

		[Scene("TaleInfo")]
		private static void TaleInfo()
		{
			GameObject screen = InfoScreen();
			GameObject title = Build.Object("Title", screen, 0.5f, 0.97f);
			GUIText titleText = title.AddComponent<GUIText>();
			titleText.fontSize = 32;
			titleText.anchor = TextAnchor.UpperCenter;
			GameObject go = Build.Object("TaleMenuInfo");
			MenuInfo menu = go.AddComponent<MenuInfo>();
			go.AddComponent<DragRecognizer>();
			menu.Screens = new GameObject[] { screen };
			menu.BackgroundOccluders = new GameObject[0];
			menu.ButtonClose = Build.Gui("ButtonClose", null, 0.07f, 0.9f, 80, 80);
			menu.TextCredits = InfoScrollText(screen);
			// The illustrator's portrait sits beside his heading and name: their lines start at line 28
			// of the wrapped credits in Spanish and 29 in English and French (the psychologist's
			// heading takes two lines there). Offsets are in units (lines times 0.32, the line
			// height; line spacing 1), by language slot: Spanish, English, French.
			// The credits name no writer, so the writer's portrait is not used and goes.
			menu.UsesIllustratorPortrait = true;
			menu.IllustratorImgOffset = new float[] { 29 * 0.32f, 30 * 0.32f, 30 * 0.32f };
			menu.UsesWriterPortrait = false;
			menu.WriterImgOffset = new float[] { 0f, 0f, 0f };
			InfoPortrait("SpriteIllustrator", menu.TextCredits.gameObject);
			InfoPortrait("SpriteWriter", menu.TextCredits.gameObject);
		}

		/// <summary>"Screen01": the drag area in front of the text and the ScrollBounds window.</summary>
		private static GameObject InfoScreen()
		{
			GameObject screen = Build.Object("Screen01");
			BoxCollider area = screen.AddComponent<BoxCollider>();
			area.size = new Vector3(9f, 7f, 2f);
			area.center = new Vector3(0f, 0f, -2f);
			Build.Object("ScrollBounds", screen).AddComponent<BoxCollider>().size = new Vector3(9f, 7f, 0f);
			return screen;
		}

		/// <summary>The scrolling text: anchored at its top centre, 0.16 units a character, 0.32 a line.</summary>
		private static TextMesh InfoScrollText(GameObject screen)
		{
			TextMesh text = Build.Text("ScrollText", screen, 0f, -7f);
			text.transform.localPosition = new Vector3(0f, -7f, -1f);
			text.characterSize = 0.2f;
			text.anchor = TextAnchor.UpperCenter;
			return text;
		}

		private static void InfoPortrait(string name, GameObject text)
		{
			GameObject portrait = Build.Object(name, text, 3.5f, 0f, -0.1f);
			portrait.AddComponent<SpriteRenderer>().size = new Vector3(1.2f, 1.2f, 0f);
		}

		private static GUIText InfoLabel(string name, float vx, float vy, int fontSize, TextAnchor anchor)
		{
			GameObject go = Build.Object(name, null, vx, vy);
			GUIText text = go.AddComponent<GUIText>();
			text.fontSize = fontSize;
			text.anchor = anchor;
			return text;
		}

		private static void InfoFaded(GameObject go)
		{
			go.AddComponent<SCFade>();
		}
	}
}
