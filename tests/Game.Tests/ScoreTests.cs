// The final score and the high-score table (issue 10): the players of a finished game on the
// podium, the winner's score saved in order, a score that beats none not saved, and the ways out.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ScoreTests : GameTest
	{
		/// <summary>
		/// Cycled by Played so that the right answers land in several categories, one per seal won.
		/// </summary>
		private static readonly string[] Categories =
		{
			ConfigTrivial.CATEGORY_ANIMALS, ConfigTrivial.CATEGORY_COOKING, ConfigTrivial.CATEGORY_TRAVELS,
			ConfigTrivial.CATEGORY_NUMBERS, ConfigTrivial.CATEGORY_BODY, ConfigTrivial.CATEGORY_LETTERS,
			ConfigTrivial.CATEGORY_MUSIC
		};

		/// <summary>A player as the play scene leaves one: right and wrong answers, seals won.</summary>
		private static Player Played(string name, int avatar, int right, int wrong, int seals)
		{
			// Every player gets the same age range, so only the name, the avatar and the answers
			// tell players apart in these tests.
			Player player = new Player(name, ConfigTrivial.AGE_5_6, avatar);
			// Right answers cycle through the first seals categories; with 8 right and 7 seals the
			// indices run 0 to 6, then 0 again. When right is above zero, seals must be 1 to 7: a
			// value of 0 divides by zero, and anything above 7 runs past Categories.
			for (int i = 0; i < right; i++) player.SetDataTurn(true, Categories[i % seals]);
			// All wrong answers go to one category, so they lower the score without adding a
			// category. Ana's 8 right and 2 wrong show as 80%.
			for (int i = 0; i < wrong; i++) player.SetDataTurn(false, Categories[0]);
			return player;
		}

		/// <summary>The game's end as the play scene leaves it: the players and the winner, then the final score.</summary>
		private static void EndGame(Player winner, params Player[] players)
		{
			ConfigTrivial.Instance.PlayerList = new List<Player>(players);
			ConfigTrivial.Instance.Winner = winner;
		}

		/// <summary>A new start of the program (its trivia settings made anew too) at the final score.</summary>
		private void StartFinalScore(Player winner, params Player[] players)
		{
			// Clears the private static instance field before EndGame reaches Instance, so the
			// final score starts from fresh trivia settings rather than those of an earlier start
			// in the same run.
			typeof(ConfigTrivial).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			EndGame(winner, players);
			Start("SaveHighScore");
			// The 3 s wait lets the podium, the scores and the first confetti appear before the
			// tests read them.
			Driver.Wait(3f);
		}


		/// <summary>
		/// Returns the name of the first cloned child under a podium slot, meaning the avatar
		/// placed there, or null for an empty slot.
		/// </summary>
		private static string Standing(string slot)
		{
			foreach (Transform child in Driver.Find(slot).transform)
				if (child.name.EndsWith("(Clone)")) return child.name;
			return null;
		}

		private static List<string> NewRecordEvents()
		{
			// The PlayMaker state machine on the new-record text gets startAnim only when the
			// winner's score went into the table.
			return Driver.Find("TextNewHighScore").GetComponent<PlayMakerFSM>().Fsm.Events;
		}

		[Fact]
		public void FinishedGameWithThreePlayersFillsPodiumAndSavesWinner()
		{
			Player ana = Played("Ana", 3, 8, 2, 7);
			Player ben = Played("Ben", 7, 4, 4, 3);
			Player cai = Played("Cai", 8, 1, 3, 1);
			// The list order is Cai, Ana, Ben, but the podium below follows the scores (80, 50 and
			// 25), not the list.
			StartFinalScore(ana, cai, ana, ben);

			Assert.Equal("bear(Clone)", Standing("First"));
			Assert.Equal("pirate(Clone)", Standing("Second"));
			Assert.Equal("Robot(Clone)", Standing("Third"));
			Assert.Equal("80%", Shown("ScoreFirst"));
			Assert.Equal("Seals: 7", Shown("SealsFirst"));
			Assert.Equal("50%", Shown("ScoreSecond"));
			Assert.Equal("Seals: 3", Shown("SealsSecond"));
			Assert.Equal("25%", Shown("ScoreThird"));
			Assert.Equal("Seals: 1", Shown("SealsThird"));

			Assert.Equal("Ana", PlayerPrefs.GetString("basic_name0"));
			Assert.Equal(80, PlayerPrefs.GetInt("basic_score0"));
			Assert.Equal(3, PlayerPrefs.GetInt("basic_avatar0"));
			Assert.Contains("startAnim", NewRecordEvents());

			foreach (string sound in new[] { "winning", "win", "eres_campeon", "confetti" }) Assert.True(Printed("sound: " + sound), sound);
			// Confetti keeps coming after the start, going from 3 to 6 during the next 5 s.
			Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Confetti(Clone)"));
			Driver.Wait(5f);
			Assert.Equal(6, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Confetti(Clone)"));

			Driver.Click("btnSave");
			Assert.Equal("Leaderboard", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void HomeBackAndGalleryButtonsLeaveTheFinalScore()
		{
			Player ana = Played("Ana", 1, 7, 0, 7);
			StartFinalScore(ana, ana);
			Assert.Equal("siren(Clone)", Standing("First"));
			// With one player, the second slot shows no seals text.
			Assert.Null(Shown("SealsSecond"));
			Driver.Click("btnHome");
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);

			// Each button leaves the scene, so every exit needs its own fresh start.
			StartFinalScore(ana, ana);
			Driver.Click("BtnBack");
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);

			StartFinalScore(ana, ana);
			// Registers an empty gallery scene when the host lacks one, so the button's scene load
			// can succeed.
			if (!Runtime.HasScene("TaleGallery")) Runtime.RegisterScene("TaleGallery", () => { });
			Driver.Click("ButtonGallery");
			Assert.Equal("TaleGallery", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void LowerScoreLandsBelowHigherInLeaderboard()
		{
			Player dan = Played("Dan", 2, 7, 5, 7);
			StartFinalScore(dan, dan, Played("Eva", 5, 3, 3, 3));
			Player fay = Played("Fay", 6, 7, 1, 7);
			EndGame(fay, Played("Gus", 4, 2, 2, 2), fay);
			// Loads the scene again in the same run rather than calling Start, and the table is
			// expected to keep Dan's saved 58%.
			Runtime.LoadScene("SaveHighScore");
			Driver.Wait(3f);
			Driver.Click("btnSave");
			Driver.Wait(1f);

			Assert.Equal("Leaderboard", Runtime.CurrentScene);
			Text[] texts = Driver.Find("Scroll").GetComponentsInChildren<Text>();
			// Only winners are listed, so Eva and Gus are missing. Fay's 7 of 8 (87.5) shows as
			// 87%, and Dan's 7 of 12 (58.3) shows as 58%.
			Assert.Equal(new[] { "1. Fay", "87%", "2. Dan", "58%" }, texts.Select(t => t.text));
			Image[] avatars = Driver.Find("Scroll").GetComponentsInChildren<Image>().Where(i => i.name == "Avatar").ToArray();
			Assert.Equal(new[] { "AvatarSprite_6", "AvatarSprite_2" }, avatars.Select(i => i.sprite.name));
			Transform[] rows = Driver.Find("Scroll").GetComponentsInChildren<Transform>().Where(t => t.name == "Row(Clone)").ToArray();
			Assert.True(rows[1].localPosition.y < rows[0].localPosition.y);

			Driver.Click("btnHome");
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ScoreThatBeatsNoneIsNotSaved()
		{
			// Fills 30 slots with 90, higher than anything this test's winner can score.
			for (int i = 0; i < 30; i++)
			{
				PlayerPrefs.SetString("basic_name" + i, "Top" + i);
				PlayerPrefs.SetInt("basic_score" + i, 90);
				PlayerPrefs.SetInt("basic_avatar" + i, 1);
			}
			Player ana = Played("Ana", 3, 7, 5, 7);
			StartFinalScore(ana, ana);

			Assert.Equal("58%", Shown("ScoreFirst"));
			for (int i = 0; i < 30; i++) Assert.Equal("Top" + i, PlayerPrefs.GetString("basic_name" + i));
			Assert.False(PlayerPrefs.HasKey("basic_name30"));
			Assert.DoesNotContain("startAnim", NewRecordEvents());
			Assert.Empty(Runtime.Errors);
		}
	}
}
