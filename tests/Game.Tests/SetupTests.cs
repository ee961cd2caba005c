// Player setup ("MenuConfigPlayers"): number of players, each player's name, age and avatar, the
// players list, and the start of the game with those players.
using System.Collections.Generic;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SetupTests : GameTest
	{
		private void StartSetup()
		{
			Start("MenuConfigPlayers");
			Driver.Wait(1f);
		}

		/// <summary>
		/// Fills in the form for one player and confirms it, then waits for the next panel to go. The
		/// age pager keeps the last player's range, so olderClicks counts from there.
		/// </summary>
		private void EnterPlayer(string name, int olderClicks, int avatarClicks)
		{
			Driver.Type(name);
			for (int i = 0; i < olderClicks; i++) Driver.Click("AgeRangesPlus");
			for (int i = 0; i < avatarClicks; i++) Driver.Click("AvatarLeft");
			Driver.Click("DataPlayerNextButton");
			Driver.Wait(3f);
		}

		[Fact]
		public void TwoPlayersSetUpAndStartedReachThePlayScene()
		{
			StartSetup();
			Driver.Click("NumPlayersPlus");
			Assert.Contains("NumPlayersText: 2", Driver.Show());
			Driver.Click("NumPlayerNextButton");
			Driver.Wait(1.5f);
			EnterPlayer("Ana", 1, 1);
			EnterPlayer("Ben", 1, 0);
			Assert.Equal(new[] { "Ana", "Ben" }, Listed("Name"));

			Driver.Click("ListPlayerNextButton");
			Driver.Wait(0.5f);

			Assert.True(Printed("scene: LoadingScene"));
			Assert.Equal("PlayScreen", Runtime.CurrentScene);
			List<Player> players = ConfigTrivial.Instance.PlayerList;
			Assert.Equal(2, players.Count);
			Assert.Equal("Ana", players[0].GetPlayerName());
			Assert.Equal(ConfigTrivial.AGE_5_6, players[0].GetAgeRange());
			Assert.Equal(2, players[0].GetIdAvatar());
			Assert.Equal(2, players[0].GetAvatar().GetAvatarProfile());
			Assert.Equal("Ben", players[1].GetPlayerName());
			Assert.Equal(ConfigTrivial.AGE_7_8, players[1].GetAgeRange());
			Assert.Equal(1, players[1].GetIdAvatar());
			Assert.Equal(1, players[1].GetAvatar().GetAvatarProfile());
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void AnEmptyNameIsRefused()
		{
			StartSetup();
			Driver.Click("NumPlayerNextButton");
			Driver.Wait(1.5f);

			Driver.Click("DataPlayerNextButton");
			Driver.Wait(0.5f);
			Assert.Equal(0f, GameObject.Find("ValidatorPanel").transform.position.x, 1);
			Driver.Wait(3f);
			Assert.Equal(21f, GameObject.Find("PlayersList").transform.position.x, 1);

			EnterPlayer("Ana", 0, 0);
			Assert.Equal(new[] { "Ana" }, Listed("Name"));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ADeletedPlayerIsGoneFromTheListAndAnAddedOneJoins()
		{
			StartSetup();
			Driver.Click("NumPlayersPlus");
			Driver.Click("NumPlayerNextButton");
			Driver.Wait(1.5f);
			EnterPlayer("Ana", 0, 0);
			EnterPlayer("Ben", 0, 0);

			Driver.Click("DeletePlayer_0");
			Assert.Equal(new[] { "Ben" }, Listed("Name"));

			Driver.Click("ListPlayerAddButton");
			Driver.Wait(1.5f);
			EnterPlayer("Cy", 0, 0);
			Assert.Equal(new[] { "Ben", "Cy" }, Listed("Name"));

			Driver.Click("ListPlayerNextButton");
			Driver.Wait(0.5f);
			Assert.Equal(new[] { "Ben", "Cy" }, ConfigTrivial.Instance.PlayerList.ConvertAll(p => p.GetPlayerName()));
			// Ana's avatar went back to the scroll, so Cy gets it as the first one offered.
			Assert.Equal(new[] { 2, 1 }, ConfigTrivial.Instance.PlayerList.ConvertAll(p => p.GetIdAvatar()));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheAvatarScrollStopsAtTheFirstAvatar()
		{
			StartSetup();
			Driver.Click("NumPlayerNextButton");
			Driver.Wait(1.5f);
			Transform scroll = Driver.Find("ScrollPanel").transform;
			float first = scroll.position.x;

			// Already at the first avatar: nothing to go back to.
			Driver.Click("AvatarRight");
			Driver.Wait(1f);
			Assert.Equal(first, scroll.position.x, 3);
			Assert.Equal("Astronauta", Shown("AvatarName"));

			// The scroll and the name go on together.
			Driver.Click("AvatarLeft");
			Driver.Wait(1f);
			Assert.Equal(first - 150f, scroll.position.x, 3);
			Assert.Equal("Fantasma", Shown("AvatarName"));
			Assert.Empty(Runtime.Errors);
		}
	}
}
