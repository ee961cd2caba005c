// The final score ("SaveHighScore") and the high-score table ("Leaderboard").
// SaveHighScore: the podium "podio" with its three slots First, Second and Third (the party
// figures stand on them), the seals and percentage under each slot, hidden until the score shows;
// the world buttons btnSave and btnHome at the bottom, the legacy GUI buttons BtnBack (top left)
// and ButtonGallery/ButtonGalleryOn with TextGallery (top right); where the confetti falls, the
// "New record!" text with its PlayMaker machine, and the music source "UI_TaleMusic".
// Leaderboard: a screen-space canvas (FadeCanvas, faded in) whose "Scroll" content gets one row a
// saved score; a row is an Image with three children: the name text, the percentage text and the
// avatar image. The home button is a world collider; the title and pictures fade in with it.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		[Scene("SaveHighScore")]
		private static void SaveHighScore() { ScoreBuilder.SaveHighScore(); }

		[Scene("Leaderboard")]
		private static void Leaderboard() { ScoreBuilder.Leaderboard(); }

		/// <summary>The confetti TrivialFinalScore drops at each of its positions.</summary>
		[Prefab("host/SaveHighScore/Confetti")]
		private static GameObject Confetti()
		{
			GameObject go = new GameObject("Confetti");
			go.AddComponent<ParticleEmitter>();
			return go;
		}

		/// <summary>A leaderboard row (MenuLeaderboard's rowPrefab): rank and name, percentage, avatar.</summary>
		[Prefab("host/Leaderboard/Row")]
		private static GameObject LeaderboardRow()
		{
			GameObject row = new GameObject("Row");
			row.AddComponent<RectTransform>().sizeDelta = new Vector2(600, 40);
			row.AddComponent<Image>();
			ScoreBuilder.UiChild("TextName", row, -150).AddComponent<Text>();
			ScoreBuilder.UiChild("TextScore", row, 150).AddComponent<Text>();
			ScoreBuilder.UiChild("Avatar", row, 260).AddComponent<Image>();
			return row;
		}
	}

	/// <summary>The two scenes' objects (its own class, so its small makers clash with no other scene's).</summary>
	internal static class ScoreBuilder
	{
		public static void SaveHighScore()
		{
			// The podium and its slots; each slot's percentage and seals below it.
			GameObject podio = Hidden(Faded(Shown(Build.Object("podio", null, 0, -1.5f, 1), 9f, 3f)));
			GameObject first = Build.Object("First", null, 0, 0.8f);
			GameObject second = Build.Object("Second", null, -3, 0.1f);
			GameObject third = Build.Object("Third", null, 3, -0.4f);
			TextMesh scoreFirst = Label("ScoreFirst", first, -1.3f);
			TextMesh sealsFirst = Label("SealsFirst", first, -1.7f);
			TextMesh scoreSecond = Label("ScoreSecond", second, -1.3f);
			TextMesh sealsSecond = Label("SealsSecond", second, -1.7f);
			TextMesh scoreThird = Label("ScoreThird", third, -1.3f);
			TextMesh sealsThird = Label("SealsThird", third, -1.7f);

			// World buttons, shown with the score.
			GameObject btnSave = Button("btnSave", 4.5f);
			GameObject btnHome = Button("btnHome", -4.5f);
			GameObject homeLabel = Build.Object("BtnHomeLbl", btnHome, 0, 0, -0.1f);
			EasyFontTextMesh btnHomeLbl = homeLabel.AddComponent<EasyFontTextMesh>();

			// Legacy GUI buttons.
			Faded(Build.Gui("BtnBack", null, 0.07f, 0.9f, 80, 80).gameObject);
			GUITexture gallery = Faded(Build.Gui("ButtonGallery", null, 0.9f, 0.85f, 120, 120));
			GUITexture galleryOn = Faded(Build.Gui("ButtonGalleryOn", null, 0.9f, 0.85f, 120, 120));
			GameObject galleryText = Faded(Build.Object("TextGallery", null, 0.9f, 0.74f));
			GUIText textGallery = galleryText.AddComponent<GUIText>();
			textGallery.anchor = TextAnchor.MiddleCenter;

			// "New record!": its machine plays it in when sent "startAnim" (the text stays hidden here).
			TextMesh newRecord = Hidden(Faded(Build.Text("TextNewHighScore", null, 0, 3.6f).gameObject)).GetComponent<TextMesh>();
			newRecord.anchor = TextAnchor.MiddleCenter;
			PlayMakerFSM newRecordFsm = newRecord.gameObject.AddComponent<PlayMakerFSM>();

			GameObject seagulls = Faded(Shown(Build.Object("SeagullsPannel", null, 0, 4.2f, 1), 6f, 1f));
			GameObject genuisSound = Build.Object("GenuisSound");
			Transform[] confettiPos = new Transform[]
			{
				Build.Object("ConfettiPos1", null, -4, 4.5f).transform,
				Build.Object("ConfettiPos2", null, 0, 4.8f).transform,
				Build.Object("ConfettiPos3", null, 4, 4.5f).transform
			};
			ParticleEmitter[] scoreEffect = new ParticleEmitter[]
			{
				Emitter("ScoreEffectLeft", first, -1.2f),
				Emitter("ScoreEffectRight", first, 1.2f)
			};

			// The tale music: the winning jingle lowers it (started here directly, the scene has its own).
			Build.TaleMusic();

			TrivialFinalScore menu = Build.Object("TrivialFinalScore").AddComponent<TrivialFinalScore>();
			Build.Set(menu, "btnHome", btnHome);
			Build.Set(menu, "btnSave", btnSave);
			Build.Set(menu, "btnHomeLbl", btnHomeLbl);
			Build.Set(menu, "textNewHighScore", newRecord);
			Build.Set(menu, "sealsFirst", sealsFirst);
			Build.Set(menu, "scoreFirst", scoreFirst);
			Build.Set(menu, "sealsSecond", sealsSecond);
			Build.Set(menu, "scoreSecond", scoreSecond);
			Build.Set(menu, "sealsThird", sealsThird);
			Build.Set(menu, "scoreThird", scoreThird);
			Build.Set(menu, "genuisSound", genuisSound);
			Build.Set(menu, "podio", podio);
			menu.ButtonGallery = gallery;
			menu.ButtonGalleryOn = galleryOn;
			menu.TextGallery = textGallery;
			menu.SeagullsPannel = seagulls;
			menu.TextNewHighscore = newRecordFsm;
			menu.ScoreEffect = scoreEffect;
			menu.ConfettiPos = confettiPos;
			menu.ConfettiObj = Resources.Load<GameObject>("host/SaveHighScore/Confetti").transform;
		}

		public static void Leaderboard()
		{
			// World objects: the title, two pictures, the background and the home button.
			Faded(Shown(Build.Object("bg", null, 0, 0, 5), 13.4f, 10f));
			Faded(Shown(Build.Object("Leaderboard", null, 0, 4.2f), 6f, 1f));
			Faded(Shown(Build.Object("robot", null, -5.3f, -2.5f), 2f, 3f));
			Faded(Shown(Build.Object("pirate", null, 5.3f, -2.5f), 2f, 3f));
			GameObject btnHome = Faded(Build.Box("btnHome", null, -5.5f, 4.2f, 1.2f, 1.2f));

			// The canvas the rows go on (hidden until the menu fades it in).
			GameObject canvas = Build.Object("Canvas");
			canvas.AddComponent<RectTransform>();
			canvas.AddComponent<CanvasGroup>().alpha = 0f;
			FadeCanvas fadeCanvas = canvas.AddComponent<FadeCanvas>();
			GameObject scroll = UiChild("Scroll", canvas, 0);
			scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 0);

			MenuLeaderboard menu = Build.Object("MenuLeaderboard").AddComponent<MenuLeaderboard>();
			Build.Set(menu, "rowPrefab", Resources.Load<GameObject>("host/Leaderboard/Row"));
			Build.Set(menu, "canvas", fadeCanvas);
			Build.Set(menu, "scroll", scroll);
			Build.Set(menu, "rowImages", new Sprite[] { RowImage("RowLight"), RowImage("RowDark") });
			Build.Set(menu, "btnHome", btnHome);
		}

		private static Sprite RowImage(string name)
		{
			return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		}

		/// <summary>A uGUI child at a local x (pixels) in its parent's row.</summary>
		public static GameObject UiChild(string name, GameObject parent, float x)
		{
			GameObject go = Build.Object(name, parent, x, 0);
			go.AddComponent<RectTransform>();
			return go;
		}

		/// <summary>A world button at the bottom: hidden (not clickable) until the score shows it.</summary>
		private static GameObject Button(string name, float x)
		{
			GameObject go = Faded(Build.Box(name, null, x, -4.1f, 2.8f, 0.9f));
			Hidden(go).GetComponent<Collider>().enabled = false;
			return go;
		}

		/// <summary>A text under a podium slot, hidden until the score shows it.</summary>
		private static TextMesh Label(string name, GameObject slot, float y)
		{
			TextMesh text = Build.Text(name, slot, 0, y);
			text.anchor = TextAnchor.MiddleCenter;
			Hidden(Faded(text.gameObject));
			return text;
		}

		private static ParticleEmitter Emitter(string name, GameObject parent, float x)
		{
			ParticleEmitter emitter = Build.Object(name, parent, x, 0).AddComponent<ParticleEmitter>();
			emitter.emit = false;
			return emitter;
		}

		/// <summary>Gives the object a mesh of that size (world units), without a collider.</summary>
		private static GameObject Shown(GameObject go, float w, float h)
		{
			go.AddComponent<MeshRenderer>().size = new Vector3(w, h, 0);
			return go;
		}

		/// <summary>Not drawn until a fade shows it (its colour keeps full alpha to fade back to).</summary>
		private static GameObject Hidden(GameObject go)
		{
			go.GetComponent<Renderer>().enabled = false;
			return go;
		}

		private static GameObject Faded(GameObject go)
		{
			go.AddComponent<SCFade>();
			return go;
		}

		private static T Faded<T>(T c) where T : Component
		{
			c.gameObject.AddComponent<SCFade>();
			return c;
		}
	}
}
