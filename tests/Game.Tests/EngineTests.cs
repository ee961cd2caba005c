// The question engines, answered as a player does: in the board game ("PlayScreen") a question of
// each type is put on screen the way the game draws one (the wheel lands on the category whose data
// has that type; the questions of the player's group already played leave only that one), then it
// is answered by tapping or dragging what the player sees; and the sentence question
// ("CompleteSentence"), which only the host's scene shows. What the engine tells its listeners is
// heard beside PlayModel, which scores it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using DragEngines;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EngineTests : GameTest
	{
		/// <summary>The categories in PlayModel's order: the wheel's first options.</summary>
		private static readonly string[] Categories = { "animals", "cooking", "travels", "music", "letters", "numbers", "body" };

		private readonly List<string> heard = new List<string>();

		/// <summary>Where the output of the question on screen starts.</summary>
		private int asked;

		// The board game.

		/// <summary>Two players of the youngest group, setup's hand-over, and the halos settled on the first.</summary>
		private void StartGame()
		{
			Start("LoadingScene");
			ConfigTrivial.Instance.PlayerList = new List<Player> { new Player("Ana", ConfigTrivial.AGE_3_4, 1), new Player("Ben", ConfigTrivial.AGE_3_4, 2) };
			FenteVioManager.Instance.LoadLevel(FenteVioManager.Instance.Descriptor.LevelPlayMemory);
			Driver.Wait(3f);
			foreach (EngineCommon engine in UnityEngine.Object.FindObjectsOfType<EngineCommon>())
			{
				foreach (string type in new[] { EngineCommon.SUCCESS, EngineCommon.FAILURE, EngineCommon.CLOSED })
				{
					engine.addEventListener(type, () => this.heard.Add(type));
				}
			}
		}

		/// <summary>
		/// Spins the wheel onto the category and shows its question of that id: the group's other
		/// questions count as played, and the wheel's generator is seeded to land on the category.
		/// Returns the player who answers.
		/// </summary>
		private Player Ask(string category, int id)
		{
			string path = "xml/en/" + category + "_questions";
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(Resources.Load<TextAsset>(path).text);
			int count = xml.SelectNodes("engines/group[@age='" + ConfigTrivial.AGE_3_4 + "']/engine").Count;
			List<float> played = ConfigTrivial.Instance.GetPlayedQuestions(ConfigTrivial.AGE_3_4 + ":" + path);
			played.Clear();
			for (int i = 0; i < count; i++)
			{
				if (i != id) played.Add(i);
			}
			// The draw of a usual turn: each category weighs 9.4 of 99.6.
			int index = Array.IndexOf(Categories, category);
			int seed = 0;
			while (Math.Floor(new System.Random(seed).NextDouble() * 99.6 / 9.4) != index) seed++;
			typeof(Randomizator).GetField("_randHolder", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(seed));
			this.heard.Clear();
			this.asked = Runtime.Lines.Count;
			Driver.Click("Roullete");
			Driver.Wait(4f);
			return UnityEngine.Object.FindObjectOfType<PlayModel>().GetPlayerCurrent();
		}

		/// <summary>After a question: the message of a won category, the next player chosen, the wheel back.</summary>
		private static void NextTurn()
		{
			Driver.Wait(9f);
		}

		/// <summary>The engine showing a question: the one its popup belongs to.</summary>
		private static EngineCommon Shown()
		{
			return Driver.Find("BgPopup(Clone)").transform.parent.GetComponent<EngineCommon>();
		}

		private static IEnumerable<GameObject> Parts()
		{
			return Shown().GetComponentsInChildren<Transform>().Select(t => t.gameObject).Where(go => go.activeInHierarchy);
		}

		/// <summary>The part of the question showing that text (a word or an answer; a label if asked).</summary>
		private static GameObject Showing(string text, bool label = false)
		{
			return Parts().First(go => go.GetComponent<TextMesh>() != null && go.GetComponent<TextMesh>().text.Trim() == text
				&& (go.GetComponent<Collider>() == null || !go.GetComponent<Collider>().enabled) == label);
		}

		/// <summary>The part of the question showing that picture.</summary>
		private static GameObject Picture(string texture)
		{
			return Parts().First(go => go.GetComponent<Renderer>() != null && go.GetComponent<Renderer>().material.mainTexture != null
				&& go.GetComponent<Renderer>().material.mainTexture.name == texture);
		}

		/// <summary>The box a label is written in.</summary>
		private static GameObject Around(GameObject label)
		{
			Vector3 p = label.GetComponent<Renderer>().bounds.center;
			return Parts().First(go => go != label && go.GetComponent<Collider>() != null && go.GetComponent<TextMesh>() == null
				&& go.GetComponent<Collider>().bounds.Contains(new Vector3(p.x, p.y, go.GetComponent<Collider>().bounds.center.z)));
		}

		/// <summary>The box a label is written under.</summary>
		private static GameObject Above(GameObject label)
		{
			Bounds l = label.GetComponent<Renderer>().bounds;
			return Parts().First(go => go.GetComponent<Collider>() != null && go.GetComponent<TextMesh>() == null
				&& go.GetComponent<Collider>().bounds.min.x <= l.center.x && l.center.x <= go.GetComponent<Collider>().bounds.max.x
				&& go.GetComponent<Collider>().bounds.min.y >= l.max.y);
		}

		/// <summary>The gap placed at those coordinates of the question's data.</summary>
		private static GameObject GapAt(float x, float y)
		{
			return Parts().First(go => go.name == "HollowBg(Clone)" && go.transform.position.x == x && go.transform.position.y == y);
		}

		/// <summary>
		/// Driver.Drag between parts found by what they show: the engines give the copies of a
		/// template one name (the boxes, the gaps, the pictures), so a name cannot tell the target apart.
		/// </summary>
		private static void DragOnto(GameObject item, GameObject target)
		{
			Driver.Drag(item, target);
		}

		/// <summary>PlayModel went on from the question: to the category won, or to the end of the turn.</summary>
		private void AssertModelWentOn(bool won)
		{
			Assert.Contains(won ? "currentState CategoryWon" : "currentState CheckEndTurn", Runtime.Lines.Skip(this.asked));
		}

		/// <summary>The engine said this, PlayModel scored it, and the popup faded out and went.</summary>
		private void AssertAnswered(Player player, string result, string category)
		{
			Driver.Wait(2.5f);
			Assert.Empty(Runtime.Errors);
			Assert.Equal(new[] { result, EngineCommon.CLOSED }, this.heard);
			Assert.Equal(result == EngineCommon.SUCCESS ? 100 : 0, player.Score);
			Assert.Equal(result == EngineCommon.SUCCESS, player.Categories.Contains(category));
			this.AssertModelWentOn(result == EngineCommon.SUCCESS);
			Assert.Null(GameObject.Find("BgPopup(Clone)"));
			Assert.Null(GameObject.Find("QuestionText(Clone)"));
		}

		[Fact]
		public void TouchColsTextsRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("animals", 3);
			Assert.Equal("What does the cow say?", Driver.Find("QuestionText(Clone)").GetComponent<TextMesh>().text.Trim());
			Driver.Click(Showing("Moo").name);
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Animals");
			NextTurn();

			Player second = this.Ask("animals", 3);
			Driver.Click(Showing("Woof").name);
			this.AssertAnswered(second, EngineCommon.FAILURE, "Animals");
		}

		[Fact]
		public void TouchRowsTextsRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("music", 3);
			Driver.Click(Showing("We sing it").name);
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Music");
			NextTurn();

			Player second = this.Ask("music", 3);
			Driver.Click(Showing("We eat it").name);
			this.AssertAnswered(second, EngineCommon.FAILURE, "Music");
		}

		/// <summary>The pictures have captions; a wrong tap first marks the right picture.</summary>
		[Fact]
		public void TouchColsImagesRightThenWrongMarksTheRightPicture()
		{
			StartGame();
			Player first = this.Ask("travels", 0);
			Bounds caption = Showing("Plane", true).GetComponent<Renderer>().bounds;
			Bounds picture = Picture("plane").GetComponent<Renderer>().bounds;
			Assert.InRange(caption.center.x, picture.min.x, picture.max.x);
			Assert.True(caption.max.y <= picture.min.y);
			Driver.Click(Picture("plane").name);
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Travels");
			NextTurn();

			Player second = this.Ask("travels", 0);
			GameObject plane = Picture("plane");
			Driver.Click(Picture("car").name);
			GameObject marker = Driver.Find("ImageCorrect(Clone)");
			Assert.True(marker.GetComponent<Renderer>().enabled);
			Bounds under = plane.GetComponent<Renderer>().bounds;
			Bounds mark = marker.GetComponent<Renderer>().bounds;
			Assert.InRange(mark.center.x, under.min.x, under.max.x);
			Assert.True(mark.max.y <= under.min.y);
			Assert.Empty(this.heard);
			this.AssertAnswered(second, EngineCommon.FAILURE, "Travels");
		}

		[Fact]
		public void DragTextToTextRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("letters", 1);
			foreach (string letter in new[] { "A", "B", "C" })
			{
				DragOnto(Showing(letter), Around(Showing(letter.ToLower(), true)));
			}
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Letters");
			NextTurn();

			Player second = this.Ask("letters", 1);
			DragOnto(Showing("A"), Around(Showing("b", true)));
			this.AssertAnswered(second, EngineCommon.FAILURE, "Letters");
		}

		/// <summary>A placed name goes under its picture and takes its colour.</summary>
		[Fact]
		public void DragTextToImageRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("animals", 1);
			GameObject dog = Picture("dog");
			GameObject name = Showing("Dog");
			DragOnto(name, dog);
			Driver.Wait(1f);
			TransitionColor transition = name.GetComponent<TransitionColor>();
			Color placed = (Color)typeof(TransitionColor).GetField("secondColor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(transition);
			Assert.Equal(placed.ToString(), name.GetComponent<TextMesh>().color.ToString());
			Assert.False(name.GetComponent<TBDragToMove>().enabled);
			Assert.InRange(name.GetComponent<Renderer>().bounds.center.x, dog.GetComponent<Renderer>().bounds.min.x, dog.GetComponent<Renderer>().bounds.max.x);
			Assert.True(name.GetComponent<Renderer>().bounds.max.y < dog.GetComponent<Renderer>().bounds.min.y);
			DragOnto(Showing("Cat"), Picture("cat"));
			DragOnto(Showing("Cow"), Picture("cow"));
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Animals");
			NextTurn();

			Player second = this.Ask("animals", 1);
			DragOnto(Showing("Dog"), Picture("cat"));
			this.AssertAnswered(second, EngineCommon.FAILURE, "Animals");
		}

		/// <summary>A food placed on its animal shows the reward picture over the animal.</summary>
		[Fact]
		public void DragImageToImageRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("cooking", 1);
			GameObject hen = Picture("hen");
			DragOnto(Picture("egg"), hen);
			Driver.Wait(1f);
			GameObject reward = Parts().Single(go => go.name == "ImageBgOnSuccess(Clone)" && go.transform.localScale == new Vector3(1.2f, 1.2f, 1f));
			Assert.True(reward.GetComponent<Renderer>().enabled);
			Assert.True(reward.GetComponent<Renderer>().bounds.min.x < hen.GetComponent<Renderer>().bounds.max.x && reward.GetComponent<Renderer>().bounds.max.x > hen.GetComponent<Renderer>().bounds.min.x);
			DragOnto(Picture("milk"), Picture("cow"));
			DragOnto(Picture("honey"), Picture("bee"));
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Cooking");
			NextTurn();

			Player second = this.Ask("cooking", 1);
			DragOnto(Picture("egg"), Picture("cow"));
			this.AssertAnswered(second, EngineCommon.FAILURE, "Cooking");
		}

		/// <summary>`show` lists each picture by the NAME#N that a drag takes, so a food and its animal can be told apart.</summary>
		[Fact]
		public void ShowListsThePicturesByTheNamesADragTakes()
		{
			StartGame();
			Player first = this.Ask("cooking", 1);
			List<string> shown = Driver.Show();
			Func<string, string> named = texture => shown.Single(l => System.Text.RegularExpressions.Regex.IsMatch(l, @": \[" + texture + @"\] at \(\d+, \d+\)$")).Split(':')[0];
			Assert.StartsWith("ImageTemplate(Clone)(Clone)#", named("egg"));
			Driver.Drag(named("egg"), named("hen"));
			Driver.Drag(named("milk"), named("cow"));
			Driver.Drag(named("honey"), named("bee"));
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Cooking");
		}

		/// <summary>One box per group, however many words go in it.</summary>
		[Fact]
		public void DragTextsToBoxRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("cooking", 2);
			Assert.Equal(2, Parts().Count(go => go.name == "BoxBg(Clone)"));
			foreach (string food in new[] { "Apple", "Banana" })
			{
				DragOnto(Showing(food), Above(Showing("Fruits", true)));
			}
			foreach (string food in new[] { "Carrot", "Lettuce" })
			{
				DragOnto(Showing(food), Above(Showing("Vegetables", true)));
			}
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Cooking");
			NextTurn();

			Player second = this.Ask("cooking", 2);
			DragOnto(Showing("Apple"), Above(Showing("Vegetables", true)));
			this.AssertAnswered(second, EngineCommon.FAILURE, "Cooking");
		}

		[Fact]
		public void DragImagesToImageRightThenWrong()
		{
			StartGame();
			Player first = this.Ask("animals", 2);
			DragOnto(Picture("fish"), Picture("sea"));
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Animals");
			NextTurn();

			Player second = this.Ask("animals", 2);
			DragOnto(Picture("cat"), Picture("sea"));
			this.AssertAnswered(second, EngineCommon.FAILURE, "Animals");
		}

		/// <summary>The engine is used again for a question whose first picture is the right one.</summary>
		[Fact]
		public void DragImagesToImageFirstPictureRightAfterAnotherQuestion()
		{
			StartGame();
			Player first = this.Ask("animals", 2);
			DragOnto(Picture("fish"), Picture("sea"));
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Animals");
			NextTurn();

			Player second = this.Ask("music", 4);
			DragOnto(Picture("guitar"), Picture("child_guitar"));
			this.AssertAnswered(second, EngineCommon.SUCCESS, "Music");
		}

		/// <summary>Each word has its gap in the picture and a decoy gap; a decoy fails the question.</summary>
		[Fact]
		public void DragTextsToImageWithHollowsRightThenDecoy()
		{
			StartGame();
			Player first = this.Ask("body", 0);
			DragOnto(Showing("Eyes"), GapAt(-1, 0));
			DragOnto(Showing("Mouth"), GapAt(-1, -2));
			this.AssertAnswered(first, EngineCommon.SUCCESS, "Body");
			NextTurn();

			Player second = this.Ask("body", 0);
			DragOnto(Showing("Eyes"), GapAt(-3, -1));
			this.AssertAnswered(second, EngineCommon.FAILURE, "Body");
		}

		/// <summary>Every engine: its question, the sound button says it again, the close button ends it with "closed" only.</summary>
		[Theory]
		[InlineData("animals", 3)]
		[InlineData("music", 3)]
		[InlineData("travels", 0)]
		[InlineData("letters", 1)]
		[InlineData("animals", 1)]
		[InlineData("cooking", 1)]
		[InlineData("cooking", 2)]
		[InlineData("animals", 2)]
		[InlineData("body", 0)]
		public void SoundButtonRepeatsTheQuestionAndCloseButtonClosesIt(string category, int id)
		{
			StartGame();
			Player first = this.Ask(category, id);
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(Resources.Load<TextAsset>("xml/en/" + category + "_questions").text);
			XmlNode question = xml.SelectSingleNode("engines/group[@age='" + ConfigTrivial.AGE_3_4 + "']/engine[@id='" + id + "']/params");
			Assert.Equal(question.SelectSingleNode("question").InnerText, Driver.Find("QuestionText(Clone)").GetComponent<TextMesh>().text.Replace("\n", " ").Trim());
			string sound = "sound: " + System.IO.Path.GetFileName(question.SelectSingleNode("speech").InnerText);
			Assert.Equal(1, Runtime.Lines.Count(l => l == sound));

			Driver.Click("BtnSound(Clone)");
			Assert.Equal(2, Runtime.Lines.Count(l => l == sound));
			Assert.Empty(this.heard);

			Driver.Click("BtnClose(Clone)");
			Driver.Wait(2f);
			Assert.Equal(new[] { EngineCommon.CLOSED }, this.heard);
			Assert.Equal(0, first.Score);
			Assert.Empty(first.Categories);
			this.AssertModelWentOn(false);
			Assert.Null(GameObject.Find("BgPopup(Clone)"));
			Assert.Empty(Runtime.Errors);
		}

		// The sentence question.

		/// <summary>The slots of the sentence, left to right.</summary>
		private static GameObject[] Slots()
		{
			return UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(c => c.name == "SentenceSlot(Clone)").Select(c => c.gameObject).OrderBy(go => go.transform.position.x).ToArray();
		}

		private static GameObject Word(string text)
		{
			return UnityEngine.Object.FindObjectsOfType<TextMesh>().First(t => t.text == text).gameObject;
		}

		/// <summary>The sentence scene, its caller given another sentence before it calls Init (as Driver.Start).</summary>
		private static void StartSentence(string phrase, params string[] words)
		{
			Runtime.Reset();
			typeof(FenteVioManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Scenes.Register();
			Runtime.LoadScene("CompleteSentence");
			Build.Set(UnityEngine.Object.FindObjectOfType<SentenceCaller>(), "phrase", phrase);
			Build.Set(UnityEngine.Object.FindObjectOfType<SentenceCaller>(), "words", words);
			Driver.Wait(0.2f);
		}

		[Fact]
		public void CompleteSentenceWithTheWordsInTheirSlots()
		{
			Start("CompleteSentence");
			Assert.Contains("QuestionText(Clone): Drag the words to finish the sentence.", Driver.Show().Select(l => l.Trim()));
			GameObject[] slots = Slots();
			Assert.Equal(2, slots.Length);
			DragOnto(Word("cat"), slots[0]);
			Assert.False(Printed("sentence:"));
			// A placed word, and a word of the sentence, stay where they are.
			Vector3 placed = Word("cat").transform.position;
			Vector3 fixedWord = Word("The").transform.position;
			DragOnto(Word("cat"), slots[1]);
			DragOnto(Word("The"), slots[1]);
			Assert.Equal(placed, Word("cat").transform.position);
			Assert.Equal(fixedWord, Word("The").transform.position);
			// The close button tapped at once after the last word: the sentence ends once.
			Driver.Drag(Word("milk"), slots[1], false);
			Tap(Driver.Find("BtnClose(Clone)"));
			Driver.Wait(1f);
			Assert.Equal(new[] { "sentence: success", "sentence: closed" }, Runtime.Lines.Where(l => l.StartsWith("sentence:")));
			Assert.Null(GameObject.Find("BgPopup(Clone)"));
			// The timer went with the question: its time runs out on nothing.
			Assert.Empty(Driver.Show().Where(l => l.StartsWith("TimerText")));
			Driver.Wait(35f);
			Assert.Equal(2, Runtime.Lines.Count(l => l.StartsWith("sentence:")));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void CompleteSentenceSoundButtonRepeatsTheQuestionAndCloseButtonClosesIt()
		{
			Start("CompleteSentence");
			Driver.Click("BtnSound(Clone)");
			Assert.Equal(2, Runtime.Lines.Count(l => l == "sound: sentence_question"));
			// Tapped twice: the second tap comes while the popup fades out.
			GameObject close = Driver.Find("BtnClose(Clone)");
			Tap(close);
			Tap(close);
			Driver.Wait(1f);
			Assert.Equal(new[] { "sentence: closed" }, Runtime.Lines.Where(l => l.StartsWith("sentence:")));
			Assert.Null(GameObject.Find("BgPopup(Clone)"));
			Assert.Empty(Runtime.Errors);
		}

		/// <summary>With several tries (DragData's closeToFail off) a word dropped in the wrong slot goes back.</summary>
		[Fact]
		public void CompleteSentenceSendsAWordInTheWrongSlotBack()
		{
			Start("CompleteSentence");
			GameObject milk = Word("milk");
			Vector3 home = milk.transform.position;
			DragOnto(milk, Slots()[0]);
			Driver.Wait(1f);
			Assert.Equal(home, milk.transform.position);
			Assert.False(Printed("sentence:"));
			DragOnto(Word("cat"), Slots()[0]);
			DragOnto(milk, Slots()[1]);
			Driver.Wait(1f);
			Assert.True(Printed("sentence: success"));
		}

		/// <summary>A word the sentence has twice fills each of its slots once: its copy dropped on the filled slot goes back.</summary>
		[Fact]
		public void CompleteSentenceFillsEachSlotOfARepeatedWordOnce()
		{
			StartSentence("the dog sees the cat", "the");
			GameObject[] copies = UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text == "the").Select(t => t.gameObject).ToArray();
			DragOnto(copies[0], Slots()[0]);
			Vector3 home = copies[1].transform.position;
			DragOnto(copies[1], Slots()[0]);
			Driver.Wait(1f);
			Assert.Equal(home, copies[1].transform.position);
			Assert.False(Printed("sentence:"));
			DragOnto(copies[1], Slots()[1]);
			Driver.Wait(1f);
			Assert.True(Printed("sentence: success"));
		}

		/// <summary>With one try (DragData's closeToFail on) a word in the wrong slot fails the sentence.</summary>
		[Fact]
		public void CompleteSentenceWithOneTryFailsOnAWrongSlot()
		{
			Start("CompleteSentence");
			Build.Set(UnityEngine.Object.FindObjectOfType<DragData>(), "closeToFail", true);
			DragOnto(Word("milk"), Slots()[0]);
			Driver.Wait(1f);
			Assert.Equal(new[] { "sentence: failure", "sentence: closed" }, Runtime.Lines.Where(l => l.StartsWith("sentence:")));
		}

		/// <summary>The scene gives the engine its timer: when the time runs out the question fails.</summary>
		[Fact]
		public void CompleteSentenceTimeOutIsAFailure()
		{
			Start("CompleteSentence");
			Driver.Wait(25f);
			Assert.False(Printed("sentence:"));
			Assert.Equal(new[] { "TimerText(Clone): Time 06" }, Driver.Show().Where(l => l.StartsWith("TimerText")));
			Driver.Wait(8f);
			Assert.Equal(new[] { "sentence: failure", "sentence: closed" }, Runtime.Lines.Where(l => l.StartsWith("sentence:")));
			Assert.Null(GameObject.Find("BgPopup(Clone)"));
		}
	}
}
