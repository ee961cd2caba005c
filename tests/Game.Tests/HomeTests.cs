// The launch into the home menu and the home menu's jobs, driven from the start as a player would:
// language, settings, share and review behind the grown-ups' check, the ways out, the pulsing
// gallery button and the push service's start.
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HomeTests : GameTest
	{
		/// <summary>
		/// Scene names that Launch registers with empty bodies. They are the same four that the
		/// way-out theory expects, so a home button's load lands on a known scene and
		/// Runtime.CurrentScene can be checked without building those scenes.
		/// </summary>
		private static readonly string[] WaysOut = { "MenuConfigPlayers", "Leaderboard", "TaleChooseInfo", "TaleGallery" };

		/// <summary>A new start of the program, on to the home menu; the scenes it leaves for are left empty here.</summary>
		private void Launch()
		{
			Start("LoadingScene");
			// Registration happens after Start but before the wait, so the scenes already exist
			// when any test taps a way out.
			foreach (string scene in WaysOut) Runtime.RegisterScene(scene, () => { });
			// One second of play lets the loading scene hand over to TaleHomeMenu, which every
			// test takes as its starting point.
			Driver.Wait(1f);
		}

		/// <summary>
		/// Looks up an object by name and returns its component; used for GUITexture, AudioSource
		/// and engine lookups.
		/// </summary>
		private static T Get<T>(string name) { return Driver.Find(name).GetComponent<T>(); }

		/// <summary>Taps an answer of the grown-ups' question: the right one, or one of the wrong ones.</summary>
		private static void Answer(bool right)
		{
			// The private idSuccess field is declared on SelectItemEngine and read from the
			// SelectTextEngine object, so the right answer is found without reading any text.
			FieldInfo field = typeof(SelectItemEngine).GetField("idSuccess", BindingFlags.Instance | BindingFlags.NonPublic);
			int idSuccess = (int)field.GetValue(Get<SelectTextEngine>("SelectTextEngine"));
			// Buttons are named by index. A wrong answer takes the next of three and wraps, so it
			// never equals idSuccess: idSuccess 2 gives (2 + 1) % 3 = 0, and idSuccess 0 gives 1.
			Driver.Click((right ? idSuccess : (idSuccess + 1) % 3).ToString());
			// One second lets the answer's result play out before the caller asserts.
			Driver.Wait(1f);
		}

		/// <summary>
		/// Holds once the grown-ups' question has ended by any route: the play button is tappable
		/// and drawn again, and the question engine has no children left.
		/// </summary>
		private static void AssertPlayIsBack()
		{
			GameObject play = Driver.Find("ButtonPlay");
			Assert.True(play.GetComponent<Collider>().enabled);
			Assert.True(play.GetComponent<Renderer>().enabled);
			Assert.Equal(0, Driver.Find("SelectTextEngine").transform.childCount);
		}

		[Fact]
		public void LaunchReachesTheHomeMenuWithItsLabels()
		{
			Launch();

			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			// This line shows the launch went through the loading scene on its way to the home
			// menu.
			Assert.Contains("scene: LoadingScene", Runtime.Lines);
			// Only the home buttons' labels: the settings and language popups start closed.
			Assert.Equal(new[] { "TextPlay: GAMES", "TextLanguage: Language", "TextSettings: Settings", "TextRanking: Ranking", "TextGallery: Premium" },
				Driver.Show().Where(l => !l.Contains(": [")));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheSettingsChosenComeBackAtTheNextLaunch()
		{
			Launch();
			Driver.Click("ButtonLanguage");
			Driver.Click("LanguageFrench");
			// Music and sounds are written straight to PlayerPrefs rather than through the
			// settings popup, so the second Launch has to read these keys back.
			PlayerPrefs.SetInt("MUSIC_MODE", (int)FenteVioManager.MusicMode.MusicOff);
			PlayerPrefs.SetInt("SOUNDS_MODE", (int)FenteVioManager.SoundsMode.SoundsOff);

			// A fresh start from the loading scene. Only what was stored carries over into the
			// labels, modes and button texture checked below.
			Launch();

			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Equal(FenteVioManager.MusicMode.MusicOff, FenteVioManager.Instance.Music);
			Assert.Equal(FenteVioManager.SoundsMode.SoundsOff, FenteVioManager.Instance.Sounds);
			Assert.Contains("TextSettings: Paramètres", Driver.Show());
			Assert.Contains("TextPlay: JEUX", Driver.Show());
			// The language button's texture follows the stored language.
			Assert.Equal("ButtonLangFr", Get<GUITexture>("ButtonLanguage").texture.name);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheLanguagePopupSetsTheLanguageAndRelabelsTheScreen()
		{
			Launch();
			Driver.Click("ButtonLanguage");
			// The opened popup is half transparent, not fully opaque.
			Assert.Equal(0.5f, Get<GUITexture>("PopupLanguage").color.a, 3);

			Driver.Click("LanguageSpanish");

			// The choice is stored as the Language enum's integer under TALE_LANG.
			Assert.Equal((int)FenteVioManager.Language.Spanish, PlayerPrefs.GetInt("TALE_LANG"));
			Assert.Equal("TitleEs", Driver.Find("TitleImage").GetComponent<Renderer>().material.mainTexture.name);
			Assert.Equal("ButtonLangEs", Get<GUITexture>("ButtonLanguage").texture.name);
			// The tick sits one and a half tick widths left of the Spanish item, centred on it.
			Rect item = Get<GUITexture>("LanguageSpanish").pixelInset;
			Rect tick = Get<GUITexture>("TickSelectorLanguage").pixelInset;
			// Worked example: with item.x 100 and a tick 20 wide, tick.x must be 100 − 30 = 70.
			Assert.Equal(item.x - 1.5f * tick.width, tick.x, 3);
			Assert.Equal(item.y + item.height / 2, tick.y + tick.height / 2, 3);
			Assert.Contains("TextSettings: Ajustes", Driver.Show());
			Assert.Contains("TextPlay: JUEGOS", Driver.Show());
			// Premium is not translated for Spanish.
			Assert.Contains("TextGallery: Premium", Driver.Show());

			Driver.Click("ButtonClosePopup");

			// Closing fades both the popup and its items to alpha 0.
			Assert.Equal(0f, Get<GUITexture>("PopupLanguage").color.a, 3);
			Assert.Equal(0f, Get<GUITexture>("LanguageSpanish").color.a, 3);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheSettingsSwitchTheMusicOffAndOn()
		{
			Launch();
			// The music source is fetched once, so the same AudioSource is checked across both
			// toggles.
			AudioSource music = Get<AudioSource>("UI_TaleMusic");
			Driver.Click("ButtonSettings");

			Driver.Click("ButtonMusic");

			Assert.Equal((int)FenteVioManager.MusicMode.MusicOff, PlayerPrefs.GetInt("MUSIC_MODE"));
			Assert.False(music.isPlaying);
			Assert.False(Get<GUITexture>("MusicOn").enabled);

			// Clearing here means the theme line below can only come from switching the music back
			// on, not from the launch.
			Runtime.Lines.Clear();
			Driver.Click("ButtonMusic");

			Assert.Equal((int)FenteVioManager.MusicMode.MusicOn, PlayerPrefs.GetInt("MUSIC_MODE"));
			Assert.Contains("sound: music_tale_theme", Runtime.Lines);
			Assert.True(music.isPlaying);
			Assert.True(Get<GUITexture>("MusicOn").enabled);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheSettingsSilenceTheClicksAndCloseThePopup()
		{
			Launch();
			Driver.Click("ButtonSettings");

			Driver.Click("ButtonSounds");
			// Cleared after sounds are switched off, so the close tap's missing click is what gets
			// checked.
			Runtime.Lines.Clear();
			Driver.Click("ButtonCloseSettings");

			Assert.Equal((int)FenteVioManager.SoundsMode.SoundsOff, PlayerPrefs.GetInt("SOUNDS_MODE"));
			Assert.False(Get<GUITexture>("SoundsOn").enabled);
			Assert.DoesNotContain("sound: button_click", Runtime.Lines);
			Assert.Equal(0f, Get<GUITexture>("PopUpSettings").color.a, 3);

			// Closed: the home buttons answer again.
			Driver.Click("ButtonSettings");
			Driver.Click("ButtonSounds");

			Assert.Equal((int)FenteVioManager.SoundsMode.SoundsOn, PlayerPrefs.GetInt("SOUNDS_MODE"));
			Assert.Contains("sound: button_click", Runtime.Lines);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ARightAnswerSharesByEmailWithTheShareTextOfTheLanguage()
		{
			// Set before Launch so the home menu and the question both start in Spanish.
			PlayerPrefs.SetInt("TALE_LANG", (int)FenteVioManager.Language.Spanish);
			Launch();
			Driver.Click("ButtonShareEmail");
			// The share button first raises the grown-ups' question, whose text begins in the
			// stored language.
			Assert.StartsWith("TextQuestion(Clone): Solo para adultos.", Driver.Show().Single(l => l.StartsWith("TextQuestion")));

			Answer(true);

			// Single requires exactly one url line, so the right answer opens the mail link once.
			string url = Runtime.Lines.Single(l => l.StartsWith("url: "));
			// The subject and body are URL-encoded, with spaces as %20.
			Assert.StartsWith("url: mailto:?subject=Playbright&body=Me%20he%20acordado%20de%20ti", url);
			AssertPlayIsBack();
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void AWrongAnswerOpensNothingAndForgetsTheReview()
		{
			Launch();
			Driver.Click("ButtonShareReview");

			Answer(false);

			Assert.DoesNotContain(Runtime.Lines, l => l.StartsWith("url: "));
			AssertPlayIsBack();

			// The review waiting on the right answer was dropped: the next right answer only shares.
			Driver.Click("ButtonShareEmail");
			Answer(true);

			Assert.StartsWith("url: mailto:", Runtime.Lines.Single(l => l.StartsWith("url: ")));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ARightAnswerOpensTheStoreReview()
		{
			Launch();
			Driver.Click("ButtonShareReview");

			Answer(true);

			Assert.Equal("url: market://details?id=example.playbright.triviafree", Runtime.Lines.Single(l => l.StartsWith("url: ")));
			// Opening the store link leaves the home menu in place.
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ClosingTheQuestionGoesBackToTheMenu()
		{
			Launch();
			Driver.Click("ButtonShareEmail");

			// The close button belongs to the cloned question popup; the wait lets the popup go
			// away.
			Driver.Click("ButtonCloseParental(Clone)");
			Driver.Wait(1f);

			Assert.DoesNotContain(Runtime.Lines, l => l.StartsWith("url: "));
			AssertPlayIsBack();
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void RunningOutOfTimeGoesBackToTheMenu()
		{
			Launch();
			Driver.Click("ButtonShareReview");

			// No answer is tapped; after 25 seconds the question has ended by itself without
			// opening a url.
			Driver.Wait(25f);

			Assert.DoesNotContain(Runtime.Lines, l => l.StartsWith("url: "));
			AssertPlayIsBack();
			Assert.Empty(Runtime.Errors);
		}

		[Theory]
		[InlineData("ButtonPlay", "MenuConfigPlayers")]
		[InlineData("ButtonRanking", "Leaderboard")]
		[InlineData("ButtonInfo", "TaleChooseInfo")]
		[InlineData("ButtonGallery", "TaleGallery")]
		public void EachWayOutLoadsItsSceneAfterTheFade(string button, string scene)
		{
			Launch();
			// Cleared so the click checked below comes from this way out.
			Runtime.Lines.Clear();

			Tap(Driver.Find(button));
			Driver.Wait(0.2f);
			// 0.2 s after the tap the fade is still running and the scene has not changed; by 0.5
			// s the target scene is loaded.
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Driver.Wait(0.3f);

			Assert.Equal(scene, Runtime.CurrentScene);
			Assert.Contains("sound: button_click", Runtime.Lines);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ExitAndEscapeQuit()
		{
			Launch();
			Driver.Click("ButtonExit");
			Assert.True(Runtime.QuitRequested);

			// A second Launch gives a fresh home menu for the Escape key check.
			Launch();
			Driver.Key(KeyCode.Escape);
			Assert.True(Runtime.QuitRequested);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheGalleryButtonKeepsPulsing()
		{
			Launch();
			// The glow object over the gallery button, whose alpha is tracked.
			GUITexture glow = Get<GUITexture>("ButtonGalleryOn");
			int fadedOut = 0, fadedIn = 0;
			// The starting state is taken from the current alpha, so counting works whichever way
			// the pulse is heading.
			bool shown = glow.color.a > 0.45f;

			for (int frame = 0; frame < 30 * 10; frame++)
			{
				Runtime.Step();
				// The two thresholds add hysteresis: an alpha sequence of 0.5, 0, 0.5, 0, 0.5
				// counts two fades out and two fades in, while small wobbles around one level
				// count nothing.
				if (shown && glow.color.a < 0.01f) { shown = false; fadedOut++; }
				if (!shown && glow.color.a > 0.49f) { shown = true; fadedIn++; }
			}

			// At least two of each shows the pulse repeats, not a single fade.
			Assert.True(fadedOut >= 2, "faded out " + fadedOut + " times");
			Assert.True(fadedIn >= 2, "faded in " + fadedIn + " times");
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ThePushServiceIsStarted()
		{
			// Cleared so the assertions see the id set during this launch, not one left from an
			// earlier test.
			OneSignal.AppId = null;
			Launch();

			Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.AppId);
			Assert.Contains("OneSignal: Init YOUR_ONESIGNAL_APP_ID", Runtime.Lines);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheReadingModeLabelsAreTheSettingsOnes()
		{
			Launch();
			string[] names = { "TextReadingMode", "TextReadNarrationOn", "TextReadNarrationOff", "TextInteraction", "TextInteractionOn", "TextInteractionOff" };
			// The six labels are made here as new objects with those names; SetLocalizedText finds
			// and fills them by name for the ReadingMode profile.
			GUIText[] labels = names.Select(n => new GameObject(n).AddComponent<GUIText>()).ToArray();

			SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.ReadingMode);

			Assert.Equal(new[] { "Reading mode", "Read it for me with reading", "Read it on my own", "Interaction", "On", "Off" }, labels.Select(l => l.text));
			Assert.Empty(Runtime.Errors);
		}
	}
}
