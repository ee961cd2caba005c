// The home menu ("TaleHomeMenu") and the click sound prefab. MenuHome's screen: the play button
// (a world collider), legacy GUI buttons round the edges, the language and settings popups in the
// middle, the labels SCTextUI and MenuHome write, the music source "UI_TaleMusic", and the
// grown-ups' check "SelectTextEngine" (ParentalControl on a SelectTextEngine) with its timer.
// GUI positions are viewport points with pixel rectangles about them (1024x768 screen).
using System;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		[Scene("TaleHomeMenu")]
		private static void TaleHomeMenu() { HomeMenuBuilder.Scene(); }

		/// <summary>The click sound every menu plays (SLButtonClickSound keeps one across scenes).</summary>
		[Prefab("prefabs/UI_ButtonClickSound")]
		private static GameObject UI_ButtonClickSound() { return HomeMenuBuilder.ButtonClickSound(); }
	}

	/// <summary>The home menu's objects (its own class, so its small makers clash with no other scene's).</summary>
	internal static class HomeMenuBuilder
	{
		public static void Scene()
		{
			// Background, title and the play button (world objects).
			Faded(Shown(Build.Object("BgImage", null, 0, 0, 5), 13.4f, 10f));
			GameObject title = Faded(Shown(Build.Object("TitleImage", null, 0, 2.8f), 8f, 2.5f));
			GameObject play = Faded(Build.Box("ButtonPlay", null, 0, -2.4f, 3.5f, 1.4f));
			Label("TextPlay", play, 0.5f, 0.26f, TextAnchor.MiddleCenter);
			GUITexture free = Faded(Build.Gui("Free", null, 0.75f, 0.85f, 120, 60));

			// Home buttons round the edges, each with its label below it.
			GUITexture language = Faded(Build.Gui("ButtonLanguage", null, 0.1f, 0.12f, 96, 96));
			Label("TextLanguage", language.gameObject, 0.1f, 0.04f, TextAnchor.MiddleCenter);
			GUITexture settings = Faded(Build.Gui("ButtonSettings", null, 0.25f, 0.12f, 96, 96));
			Faded(Label("TextSettings", settings.gameObject, 0.25f, 0.04f, TextAnchor.MiddleCenter));
			GUITexture ranking = Faded(Build.Gui("ButtonRanking", null, 0.75f, 0.12f, 96, 96));
			Faded(Label("TextRanking", ranking.gameObject, 0.75f, 0.04f, TextAnchor.MiddleCenter));
			GUITexture info = Faded(Build.Gui("ButtonInfo", null, 0.9f, 0.12f, 96, 96));
			GUITexture bgSocial = Faded(Build.Gui("BgSocial", null, 0.5f, 0.1f, 220, 90));
			GUITexture shareEmail = Faded(Build.Gui("ButtonShareEmail", null, 0.45f, 0.1f, 64, 64));
			GUITexture shareReview = Faded(Build.Gui("ButtonShareReview", null, 0.55f, 0.1f, 64, 64));
			GUITexture gallery = Faded(Build.Gui("ButtonGallery", null, 0.9f, 0.8f, 120, 120));
			GUITexture galleryOn = Faded(Build.Gui("ButtonGalleryOn", null, 0.9f, 0.8f, 120, 120));
			GUIText textGallery = Faded(Label("TextGallery", null, 0.9f, 0.69f, TextAnchor.MiddleCenter));
			GUITexture exit = Faded(Build.Gui("ButtonExit", null, 0.06f, 0.92f, 64, 64));
			GUITexture blackVeil = Faded(Build.Gui("BlackVeil", null, 0.5f, 0.5f, 1024, 768));

			// Language popup: the items share the popup's position so the tick can be placed
			// from their pixel rectangles. Its title is one of the items MenuHome fades with it.
			GUITexture popupLanguage = Faded(Build.Gui("PopupLanguage", null, 0.5f, 0.5f, 400, 360));
			GUIText titleLanguage = Faded(Label("TextPopUpLanguage", null, 0.5f, 0.72f, TextAnchor.MiddleCenter));
			GUITexture closePopup = Inset(Build.Gui("ButtonClosePopup", null), 150, 130, 48, 48);
			GUIElement[] languageItems = new GUIElement[]
			{
				titleLanguage,
				LanguageItemAt("LanguageSpanish", LanguageItem.Language.Spanish, 60),
				LanguageItemAt("LanguageEnglish", LanguageItem.Language.English, 0),
				LanguageItemAt("LanguageFrench", LanguageItem.Language.French, -60)
			};
			GUITexture tick = Inset(Build.Gui("TickSelectorLanguage", null), 0, 0, 40, 40);

			// Settings popup.
			GUITexture popupSettings = Faded(Build.Gui("PopUpSettings", null, 0.5f, 0.5f, 420, 300));
			GUITexture buttonMusic = Faded(Inset(Build.Gui("ButtonMusic", null), -170, 30, 64, 64));
			GUIText textMusic = Faded(Label("TextMusic", null, 0.5f, 0.5f, TextAnchor.UpperLeft));
			textMusic.pixelOffset = new Vector2(-90, 62);
			GUITexture musicOn = Faded(Inset(Build.Gui("MusicOn", null), -162, 38, 48, 48));
			GUITexture buttonSounds = Faded(Inset(Build.Gui("ButtonSounds", null), -170, -60, 64, 64));
			// MenuHome holds it as TextSounds; SCTextUI finds it by the name "TextSound".
			GUIText textSounds = Faded(Label("TextSound", null, 0.5f, 0.5f, TextAnchor.UpperLeft));
			textSounds.pixelOffset = new Vector2(-90, -28);
			GUITexture soundsOn = Faded(Inset(Build.Gui("SoundsOn", null), -162, -52, 48, 48));
			GUITexture closeSettings = Faded(Inset(Build.Gui("ButtonCloseSettings", null), 160, 100, 48, 48));
			// Saved closed: MenuHome only fades the popup in when ButtonSettings is pressed.
			VisibilityItems.HideItemsFade(new GameObject[] { popupSettings.gameObject, buttonMusic.gameObject, textMusic.gameObject, musicOn.gameObject,
				buttonSounds.gameObject, textSounds.gameObject, soundsOn.gameObject, closeSettings.gameObject }, 0, 0);

			// The music the menu plays (its source plays on awake, looping).
			Build.TaleMusic();

			ParentalCheck();

			MenuHome menu = Build.Object("MenuHome").AddComponent<MenuHome>();
			menu.BgCommon = Asset("BgCommon", BgCommon).transform;
			menu.BlackVeil = blackVeil;
			menu.TitleImage = title;
			menu.Free = free.gameObject;
			menu.EnFrImage = new Texture2D(1, 1) { name = "TitleEnFr" };
			menu.EsImage = new Texture2D(1, 1) { name = "TitleEs" };
			menu.ButtonPlay = play.GetComponent<Collider>();
			menu.ButtonLanguage = language;
			menu.ButtonSettings = settings;
			menu.ButtonLeaderboard = ranking;
			menu.ButtonInfo = info;
			menu.ButtonGallery = gallery;
			menu.ButtonGalleryOn = galleryOn;
			menu.ButtonClosePopup = closePopup;
			menu.ButtonExit = exit;
			menu.BgSocial = bgSocial;
			menu.ButtonShareEmail = shareEmail;
			menu.ButtonShareReview = shareReview;
			menu.PopupLanguage = popupLanguage;
			menu.TickSelectorLanguage = tick;
			menu.TextGallery = textGallery;
			menu.LanguageItems = languageItems;
			menu.PopUpSettings = popupSettings;
			menu.ButtonMusic = buttonMusic;
			menu.TextMusic = textMusic;
			menu.MusicOn = musicOn;
			menu.ButtonSounds = buttonSounds;
			menu.TextSounds = textSounds;
			menu.SoundsOn = soundsOn;
			menu.ButtonCloseSettings = closeSettings;
		}

		public static GameObject ButtonClickSound()
		{
			GameObject go = new GameObject("UI_ButtonClickSound");
			go.AddComponent<AudioSource>().clip = AudioClip.Create("button_click", 0f);
			go.AddComponent<SLButtonClickSound>();
			return go;
		}

		/// <summary>
		/// "SelectTextEngine": ParentalControl asks its question on the SelectTextEngine beside it,
		/// answers side by side on tappable backgrounds, a close button and a countdown.
		/// </summary>
		public static void ParentalCheck()
		{
			GameObject timerObject = Build.Object("Timer");
			Timer timer = timerObject.AddComponent<Timer>();
			Build.Set(timer, "textMesh", Asset("TextTime", () => AssetText("TextTime", TextAnchor.UpperLeft)).GetComponent<TextMesh>());
			Build.Set(timer, "totalSeconds", 20f);

			GameObject go = Build.Object("SelectTextEngine");
			SelectTextEngine engine = go.AddComponent<SelectTextEngine>();
			go.AddComponent<ParentalControl>();
			Build.Set(engine, "timer", timer);
			Build.Set(engine, "bgPopup", Asset("BgParentalPopup", () => AssetBox("BgParentalPopup", 9f, 6f, false)));
			Build.Set(engine, "bgCloseButton", Asset("ButtonCloseParental", () => AssetBox("ButtonCloseParental", 0.8f, 0.8f, true)));
			Build.Set(engine, "textMeshQuestion", Asset("TextQuestion", () => AssetText("TextQuestion", TextAnchor.UpperCenter)).GetComponent<TextMesh>());
			Build.Set(engine, "textMeshAnswer", Asset("TextAnswer", () => AssetText("TextAnswer", TextAnchor.UpperLeft)).GetComponent<TextMesh>());
			Build.Set(engine, "bgImage", Asset("BgAnswer", () => AssetBox("BgAnswer", 2.2f, 1f, true)));
			Build.Set(engine, "soundTouched", AudioClip.Create("answer_right", 0f));
		}

		/// <summary>The star particles MenuCommon lays over the menu (only copied and faded here).</summary>
		private static GameObject BgCommon()
		{
			return new GameObject("BgCommon");
		}

		private static GUITexture LanguageItemAt(string name, LanguageItem.Language language, float y)
		{
			GUITexture item = Faded(Inset(Build.Gui(name, null), -60, y, 160, 50));
			item.gameObject.AddComponent<LanguageItem>().SelectedLanguage = language;
			return item;
		}

		/// <summary>
		/// A serialized reference to a prefab: made once through the engine's prefab store, so it
		/// stays out of the scene as Unity's assets do.
		/// </summary>
		private static GameObject Asset(string name, Func<GameObject> build)
		{
			string path = "host/TaleHomeMenu/" + name;
			Runtime.RegisterPrefab(path, build);
			return (GameObject)Resources.Load(path);
		}

		/// <summary>A shape whose origin is its top-left corner (the pivot the engines place by).</summary>
		private static GameObject AssetBox(string name, float w, float h, bool collider)
		{
			GameObject go = Build.Sprite(name, null, 0, 0, w, h, 0, collider);
			go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>A text template, hidden until a fade shows its copy.</summary>
		private static GameObject AssetText(string name, TextAnchor anchor)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<MeshRenderer>().enabled = false;
			TextMesh text = go.AddComponent<TextMesh>();
			text.characterSize = 0.15f;
			text.anchor = anchor;
			go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>Puts a GUI texture's pixel rectangle at (x, y) from its position (bottom-left corner).</summary>
		private static GUITexture Inset(GUITexture g, float x, float y, float w, float h)
		{
			g.pixelInset = new Rect(x, y, w, h);
			return g;
		}

		/// <summary>A GUIText at a viewport point (whatever its parent), filled in by the game.</summary>
		private static GUIText Label(string name, GameObject parent, float vx, float vy, TextAnchor anchor)
		{
			GameObject go = Build.Object(name, parent);
			go.transform.position = new Vector3(vx, vy, 0);
			GUIText text = go.AddComponent<GUIText>();
			text.anchor = anchor;
			return text;
		}

		private static GameObject Shown(GameObject go, float w, float h)
		{
			go.AddComponent<MeshRenderer>().size = new Vector3(w, h, 0);
			return go;
		}

		/// <summary>Gives the object the SCFade that VisibilityItems and MenuHome fade it with.</summary>
		private static T Faded<T>(T c) where T : UnityEngine.Object
		{
			GameObject go = c as GameObject ?? ((Component)(UnityEngine.Object)c).gameObject;
			go.AddComponent<SCFade>();
			return c;
		}
	}
}
