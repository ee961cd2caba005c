// The board game ("PlayScreen"), played as the players do once setup has filled the players list:
// the round's choice of player, the wheel, the questions and their scoring, the bonuses, the
// accessories, the progress between rounds, the avatars, the way back and the end of the game.
// The wheel draws with Randomizator's own generator; tests script its next draws, placed within
// the option's share of PlayModel's weights.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PlayTests : GameTest
	{
		/// <summary>The wheel's options in PlayModel's order, and their weights on a usual turn.</summary>
		private static readonly string[] Options = { "Animals", "Cooking", "Travels", "Music", "Letters", "Numbers", "Body", "X2", "LostTurn", "Accesory" };
		private static readonly float[] Weights = { 9.4f, 9.4f, 9.4f, 9.4f, 9.4f, 9.4f, 9.4f, 9.4f, 9.4f, 15f };

		/// <summary>The wheel's portion of each option (PlayModel's ROULLETE_ constants).</summary>
		private static readonly Dictionary<string, int> Portions = new Dictionary<string, int>
		{
			{ "X2", 0 }, { "Numbers", 1 }, { "Travels", 2 }, { "LostTurn", 3 }, { "Music", 4 },
			{ "Cooking", 5 }, { "Body", 6 }, { "Accesory", 7 }, { "Letters", 8 }, { "Animals", 9 }
		};

		/// <summary>
		/// Setup's hand-over: the players list filled, then the play scene through the loading
		/// screen; the halos then settle on the round's first player.
		/// </summary>
		private void StartGame(params Player[] players)
		{
			Start("LoadingScene");
			// A new start of the program makes the game's other lazy singleton anew too.
			typeof(ConfigTrivial).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			ConfigTrivial.Instance.PlayerList = new List<Player>(players);
			UnityEngine.Random.InitState(1);
			FenteVioManager.Instance.LoadLevel(FenteVioManager.Instance.Descriptor.LevelPlayMemory);
			Driver.Wait(3f);
		}

		/// <summary>The wheel's next draws land on these values (0..1 of the weights' total), then on seeded ones.</summary>
		private static void NextDraws(params double[] values)
		{
			typeof(Randomizator).GetField("_randHolder", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new ScriptedRandom(values));
		}

		/// <summary>A draw in the middle of that option's share on a usual turn.</summary>
		private static double On(string option)
		{
			int index = Array.IndexOf(Options, option);
			float before = 0, total = 0;
			for (int i = 0; i < Weights.Length; i++)
			{
				if (i < index) before += Weights[i];
				total += Weights[i];
			}
			return (before + Weights[index] / 2) / total;
		}

		/// <summary>Taps the wheel and waits for it to stop and for what it drew to show.</summary>
		private void Spin(params string[] options)
		{
			NextDraws(Array.ConvertAll(options, On));
			Driver.Click("Roullete");
			Driver.Wait(3.5f);
		}

		private static PlayModel Model { get { return UnityEngine.Object.FindObjectOfType<PlayModel>(); } }


		private static bool Visible(string name)
		{
			return GameObject.Find(name).GetComponent<Renderer>().enabled;
		}

		/// <summary>
		/// Taps an answer of the question on screen: the one its data marks right, or another. The
		/// answers are named by their place in the data.
		/// </summary>
		private void Answer(bool right)
		{
			string question = Shown("QuestionText(Clone)");
			string rightOption = RightOption(question);
			foreach (TextMesh option in UnityEngine.Object.FindObjectsOfType<TextMesh>())
			{
				if (option.transform.parent == null || option.transform.parent.GetComponent<SelectItemEngine>() == null || option.name.Contains("Clone"))
				{
					continue;
				}
				if ((option.text.Trim() == rightOption) == right)
				{
					Driver.Click(option.name);
					Driver.Wait(1.5f);
					return;
				}
			}
			throw new InvalidOperationException("no answer on screen for " + question);
		}

		/// <summary>The option the question data marks right, for a question of the current language.</summary>
		private static string RightOption(string question)
		{
			string folder = Path.Combine(Runtime.ResourcesPath, "xml", FenteVioManager.Instance.GetLanguageStr().ToLower());
			foreach (string file in Directory.GetFiles(folder, "*_questions.xml"))
			{
				XmlDocument xml = new XmlDocument();
				xml.Load(file);
				foreach (XmlNode engine in xml.SelectNodes("engines/group/engine"))
				{
					if (Words(engine.SelectSingleNode("params/question").InnerText) == Words(question))
					{
						return engine.SelectSingleNode("params/options/option[@success='yes']").InnerText;
					}
				}
			}
			throw new InvalidOperationException("no question in the data: " + question);
		}

		private static string Words(string text)
		{
			return string.Join(" ", text.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>The message panel has come and gone, and the next spin can be made.</summary>
		private static void WaitForTheMessage()
		{
			Driver.Wait(6f);
		}

		[Fact]
		public void ARoundPicksAPlayerAndTheHalosStopOnTheirSeat()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 1);
			Player ben = new Player("Ben", ConfigTrivial.AGE_9_10, 2);
			StartGame(ana, ben);

			Player chosen = Model.GetPlayerCurrent();
			Assert.False(chosen.IsTurnFinished);
			Assert.Equal(chosen.GetPlayerName(), Shown("NamePlayer"));
			// Each player sits under the halo of their place; only the chosen one's stays lit.
			int seat = ConfigTrivial.Instance.PlayerList.IndexOf(chosen);
			for (int i = 1; i <= 2; i++)
			{
				Assert.Equal(i == seat + 1, Visible("Halo" + i));
			}
			Assert.Equal(GameObject.Find("Avatar_" + chosen.GetIdAvatar()).transform.position.x, GameObject.Find("Halo" + (seat + 1)).transform.position.x);
			Assert.True(Visible("RoulleteMessage"));
			Assert.Equal("Spin the wheel!", Shown("Text"));
			Assert.True(GameObject.Find("Roullete").GetComponent<Collider>().enabled);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ATapOnTheWheelTurnsItToTheDrawnOptionAndTheModelGoesOn()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1));

			// 0.95 of the weights falls in the accessory's share, the last 15 of 99.6.
			NextDraws(0.95);
			Driver.Click("Roullete");
			Assert.True(Printed("sound: roullete1"));
			Assert.NotEqual(0f, GameObject.Find("Roullete").transform.eulerAngles.z);
			Driver.Wait(3f);

			Assert.Equal("Accesory", Model.GetOptionCurrent());
			// The wheel rests with the drawn portion at the arrow: 36.1 degrees a portion, backwards.
			Assert.Equal(0f, Mathf.Repeat(GameObject.Find("Roullete").transform.eulerAngles.z + 36.1f * Portions["Accesory"] + 1f, 360f) - 1f, 1);
			Assert.True(Printed("===> MODEL CompleteRoullete"));
			Assert.Equal("You win an accessory!", Shown("MessageText"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ARightAnswerWinsTheCategoryAndRaisesTheScore()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 1);
			StartGame(ana);

			Spin("Music");
			Assert.Equal("Music", Shown("CategoryText"));
			Assert.Equal("How many lines does a musical staff have?", Shown("QuestionText(Clone)"));
			Answer(true);

			Assert.Equal(100, ana.Score);
			Assert.Equal(new[] { "Music" }, ana.Categories);
			Assert.Equal("You won the Music seal!", Shown("MessageText"));
			Assert.True(Printed("sound: MusicWon"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void AWrongAnswerGivesTheFailureFeedbackAndTheBirdCries()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 1);
			StartGame(ana);
			EcosystemManager ecosystem = UnityEngine.Object.FindObjectOfType<EcosystemManager>();
			Assert.False(ecosystem.IsSea || ecosystem.IsLibrary);

			Spin("Travels");
			Answer(false);

			Assert.Equal(0, ana.Score);
			Assert.Empty(ana.Categories);
			Assert.True(Printed("sound: failure"));
			Assert.Contains(Runtime.Lines, l => l.StartsWith("sound: ") && Array.Exists(new[] { "cuenta_tres_antes", "has_estado_cerca", "sigue_intentando", "uh_frio", "uy_casi", "vamos_tu_puedes" }, s => l.EndsWith(s)));
			GameObject tears = GameObject.Find("tears");
			Assert.True(tears.GetComponent<Animation>().isPlaying);
			Assert.Null(Shown("MessageText"));
			Assert.Empty(Runtime.Errors);
		}

		/// <summary>GAPS D: a question closed unanswered counted the last turn's result.</summary>
		[Fact]
		public void AQuestionClosedUnansweredScoresAsNotRight()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 1);
			StartGame(ana);
			Spin("Music");
			Answer(true);
			WaitForTheMessage();
			Driver.Click("ButtonNext");
			Driver.Wait(3f);

			Spin("Cooking");
			Driver.Click("BtnClose(Clone)");
			Driver.Wait(1.5f);

			Assert.Equal(50, ana.Score);
			Assert.Equal(new[] { "Music" }, ana.Categories);
			Assert.Empty(Runtime.Errors);
		}

		/// <summary>
		/// GAPS D: after a won category there is no failure animation to wait for, so the next
		/// player's choice starts at once (the screen read a result set only when it woke).
		/// </summary>
		[Fact]
		public void AfterAWonCategoryTheNextChoiceStartsAtOnce()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1), new Player("Ben", ConfigTrivial.AGE_9_10, 2));
			List<float> choices = new List<float>();
			List<float> flips = new List<float>();
			Runtime.Output = line =>
			{
				if (line.Contains("CHOOSE PLAYER")) choices.Add(Time.time);
				if (line == "sound: flip7") flips.Add(Time.time);
			};
			Spin("Letters");
			Answer(true);
			WaitForTheMessage();

			Assert.Single(choices);
			Assert.Contains(flips, t => t >= choices[0] && t < choices[0] + 0.5f);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheX2BonusGivesTheSamePlayerTwoMoreCategorySpins()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1), new Player("Ben", ConfigTrivial.AGE_9_10, 2));
			Player first = Model.GetPlayerCurrent();

			Spin("X2");
			Assert.Equal("Bonus x2: play twice!", Shown("MessageText"));
			WaitForTheMessage();
			// A bonus drawn under X2 is drawn again.
			Spin("Accesory", "Numbers");
			Assert.Equal("Numbers", Shown("CategoryText"));
			Assert.Same(first, Model.GetPlayerCurrent());
			Answer(false);
			Driver.Wait(4f);
			Spin("Animals");
			Assert.Equal("Animals", Shown("CategoryText"));
			Assert.Same(first, Model.GetPlayerCurrent());
			Answer(false);
			Driver.Wait(4f);

			Assert.NotSame(first, Model.GetPlayerCurrent());
			Assert.Equal(Model.GetPlayerCurrent().GetPlayerName(), Shown("NamePlayer"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheLostTurnBonusEndsTheTurnWithoutAQuestion()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1), new Player("Ben", ConfigTrivial.AGE_9_10, 2));
			Player first = Model.GetPlayerCurrent();

			Spin("LostTurn");
			Assert.Equal("Oh no! You lose a turn.", Shown("MessageText"));
			WaitForTheMessage();

			Assert.True(first.IsTurnFinished);
			Assert.NotSame(first, Model.GetPlayerCurrent());
			Assert.False(Printed("PLAY STATE"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheAccessoryBonusPutsTheChosenAccessoryOnTheAvatar()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 3);
			StartGame(ana);
			GameObject avatar = GameObject.Find("Avatar_3");

			Spin("Accesory");
			WaitForTheMessage();
			Assert.Equal("Accessories", Shown("CustomizationTitle"));
			Assert.Equal("Feet", Shown("BtnFeetCatLbl"));
			Driver.Click("BtnFeetCat");
			Driver.Click("Sheet(Clone)");
			Driver.Wait(1f);

			Assert.Equal(new[] { 7 }, ana.GetAvatar().GetAccessoriesIDArray());
			Transform shoe = avatar.transform.Find("Accessory_7(Clone)");
			Assert.NotNull(shoe);
			Assert.Equal(new Vector3(0, -1f, -0.2f), shoe.localPosition);
			Assert.False(Visible("Avatar_3/shoes"));
			Assert.Null(GameObject.Find("CustomizationPanel"));
			// The player spins again.
			Assert.Same(ana, Model.GetPlayerCurrent());
			Assert.Equal("Spin the wheel again!", Shown("Text"));

			// A second accessory of the same type takes the first one's place. (Right after an
			// accessory the wheel draws again rather than give another.)
			Spin("Accesory", "LostTurn");
			WaitForTheMessage();
			Driver.Click("ButtonNext");
			Driver.Wait(3f);
			Spin("Accesory");
			WaitForTheMessage();
			Driver.Click("BtnFeetCat");
			ClickThumbnail(8);
			Assert.Equal(new[] { 8 }, ana.GetAvatar().GetAccessoriesIDArray());
			Assert.NotNull(avatar.transform.Find("Accessory_8(Clone)"));
			Assert.Null(avatar.transform.Find("Accessory_7(Clone)"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void AtTheEndOfARoundTheProgressRanksThePlayersAndNextStartsANewRound()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 1);
			Player ben = new Player("Ben", ConfigTrivial.AGE_9_10, 2);
			StartGame(ana, ben);
			string background = GameObject.Find("BgLeft").GetComponent<Renderer>().material.mainTexture.name;

			Spin("Animals");
			Answer(Model.GetPlayerCurrent() == ben);
			WaitForTheMessage();
			Spin("Body");
			Answer(Model.GetPlayerCurrent() == ben);
			WaitForTheMessage();

			Assert.Equal("Progress", Shown("TitlePopup"));
			Assert.Equal(new[] { "Ben", "Ana" }, Listed("Name"));
			Assert.Equal(new[] { "100%", "0%" }, Listed("Percentage"));
			Assert.Single(Array.FindAll(UnityEngine.Object.FindObjectsOfType<IdGameObject>(), s => s.name.StartsWith("Color")));

			Driver.Click("ButtonNext");
			Driver.Wait(3f);
			Assert.NotEqual(background, GameObject.Find("BgLeft").GetComponent<Renderer>().material.mainTexture.name);
			Assert.Null(Shown("Name"));
			Assert.False(Model.GetPlayerCurrent().IsTurnFinished);
			Assert.Equal(Model.GetPlayerCurrent().GetPlayerName(), Shown("NamePlayer"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TappingAnAvatarPlaysItsAnimationAndSound()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1), new Player("Ben", ConfigTrivial.AGE_9_10, 7));
			GameObject pirate = GameObject.Find("Avatar_7");
			Vector3 rest = pirate.transform.position;

			Tap(pirate);
			Runtime.Step();

			Assert.NotNull(pirate.GetComponent<iTween>());
			Assert.True(Printed("sound: touchPirata"));
			Driver.Wait(2f);
			Assert.True((pirate.transform.position - rest).magnitude < 0.001f);
			Assert.True((pirate.transform.localScale - Vector3.one).magnitude < 0.001f);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheBackButtonAsksAndYesLeavesForTheHomeMenu()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1));

			Driver.Click("BtBack");
			Assert.Equal("Leave the game?", Shown("ConfirmationTitle"));
			Driver.Click("BtnNo");
			Driver.Wait(0.5f);
			Assert.False(Visible("BtnNo"));
			Assert.Equal("PlayScreen", Runtime.CurrentScene);

			Driver.Click("BtBack");
			Assert.True(Visible("BtnYes"));
			Driver.Click("BtnYes");
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void APlayerWinningTheSeventhCategoryWinsTheGame()
		{
			Player ana = new Player("Ana", ConfigTrivial.AGE_7_8, 1);
			foreach (string category in new[] { "Animals", "Cooking", "Travels", "Music", "Letters", "Numbers" })
			{
				ana.SetDataTurn(true, category);
			}
			StartGame(ana);

			// One short of all, the missing category (Body, the 7th) weighs 35 and each other option
			// 7.2, of 99.8: 0.6 lands on it.
			NextDraws(0.6);
			Driver.Click("Roullete");
			Driver.Wait(3f);
			Assert.Equal("Body", Shown("CategoryText"));
			Answer(true);
			WaitForTheMessage();

			Assert.True(Printed("sound: preWin"));
			Assert.Same(ana, ConfigTrivial.Instance.Winner);
			Assert.Equal("SaveHighScore", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ACategorysQuestionsComeInTheLanguageAndDoNotRepeatTillAllWereAsked()
		{
			Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Spanish");
			StartGame(new Player("Ana", ConfigTrivial.AGE_3_4, 1));
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(Resources.Load<TextAsset>("xml/es/animals_questions").text);
			List<string> group = new List<string>();
			foreach (XmlNode question in xml.SelectNodes("engines/group[@age='3-4']/engine/params/question"))
			{
				group.Add(Words(question.InnerText));
			}

			List<string> asked = new List<string>();
			for (int round = 0; round < group.Count; round++)
			{
				Spin("Animals");
				Assert.Equal("Animales", Shown("CategoryText"));
				asked.Add(Words(Shown("QuestionText(Clone)")));
				Driver.Click("BtnClose(Clone)");
				Driver.Wait(7f);
				Driver.Click("ButtonNext");
				Driver.Wait(3f);
			}

			asked.Sort();
			group.Sort();
			Assert.Equal(group, asked);
			Assert.Empty(Runtime.Errors);
		}

		/// <summary>
		/// Each question type of the data is shown by its engine: the youngest players get every
		/// type, and the other questions of the category are marked played so the draw takes that one.
		/// </summary>
		[Theory]
		[InlineData("touchColsImages", "Animals", "SelectImageEngine")]
		[InlineData("touchColsTexts", "Animals", "SelectTextEngine")]
		[InlineData("touchRowsTexts", "Body", "SelectTextEngineInRows")]
		[InlineData("dragTextToText", "Letters", "DragTextToTextEngine")]
		[InlineData("dragTextToImage", "Animals", "DragTextToImageEngine")]
		[InlineData("dragTextsToBox", "Cooking", "DragTextInBoxEngine")]
		[InlineData("dragTextsToImageWithHollows", "Body", "DragTextToImageHollowsEngine")]
		[InlineData("dragImageToImage", "Cooking", "DragImageToImageEngine")]
		[InlineData("dragImagesToImage", "Animals", "DragImagesToImageEngine")]
		public void EachQuestionTypeShowsItsEngine(string type, string category, string engine)
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_3_4, 1));
			string path = "xml/en/" + category.ToLower() + "_questions";
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(Resources.Load<TextAsset>(path).text);
			List<float> played = ConfigTrivial.Instance.GetPlayedQuestions(ConfigTrivial.AGE_3_4 + ":" + path);
			string question = null;
			foreach (XmlNode node in xml.SelectNodes("engines/group[@age='3-4']/engine"))
			{
				if (node.Attributes["type"].Value == type && question == null)
				{
					question = node.SelectSingleNode("params/question").InnerText;
				}
				else
				{
					played.Add(int.Parse(node.Attributes["id"].Value));
				}
			}

			Spin(category);

			TextMesh shown = GameObject.Find("QuestionText(Clone)").GetComponent<TextMesh>();
			Assert.Equal(engine, shown.transform.parent.name);
			Assert.Equal(Words(question), Words(shown.text));
			Assert.True(GameObject.Find(engine).transform.childCount > 4);
			Assert.Empty(Runtime.Errors);
		}

		/// <summary>Taps the thumbnail of that accessory (they all bear the model's name).</summary>
		private static void ClickThumbnail(int id)
		{
			SheetSelection thumbnail = Array.Find(UnityEngine.Object.FindObjectsOfType<SheetSelection>(), s => s.GetSheetNumber() == id);
			thumbnail.GetComponent<SheetSelectionClick>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
			Driver.Wait(1f);
		}

		/// <summary>A generator whose next values are given, then seeded ones.</summary>
		private class ScriptedRandom : System.Random
		{
			private readonly Queue<double> values;

			public ScriptedRandom(double[] values) : base(1)
			{
				this.values = new Queue<double>(values);
			}

			public override double NextDouble()
			{
				return this.values.Count > 0 ? this.values.Dequeue() : base.NextDouble();
			}
		}

		/// <summary>A tap on Yes while the popup, answered No, still fades out leaves the game no more.</summary>
		[Fact]
		public void TheConfirmationAnsweredNoTakesNoMoreTaps()
		{
			StartGame(new Player("Ana", ConfigTrivial.AGE_7_8, 1));
			Driver.Click("BtBack");

			Tap(GameObject.Find("BtnNo"));
			Tap(GameObject.Find("BtnYes"));
			Driver.Wait(0.5f);

			Assert.Equal("PlayScreen", Runtime.CurrentScene);
			Assert.False(Visible("BtnYes"));
			Assert.Empty(Runtime.Errors);
		}
	}
}
