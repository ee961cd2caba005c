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
		/// <summary>The players the play scene finds when it loads (a stand-in for it, so only the hand-over is seen).</summary>
		private List<Player> playersAtPlay;

		private void StartSetup()
		{
			Start("MenuConfigPlayers");
			Runtime.RegisterScene("PlayScreen", () => this.playersAtPlay = new List<Player>(ConfigTrivial.Instance.PlayerList));
			Driver.Wait(1f);
		}

		/// <summary>Fills in the form for one player and confirms it, then waits for the next panel to go.</summary>
		private void EnterPlayer(string name, int olderClicks, int avatarClicks)
		{
			Driver.Type(name);
			for (int i = 0; i < olderClicks; i++) Driver.Click("AgeRangesPlus");
			for (int i = 0; i < avatarClicks; i++) Driver.Click("AvatarLeft");
			Driver.Click("DataPlayerNextButton");
			Driver.Wait(3f);
		}

		private List<string> ListedNames()
		{
			return Driver.Show().FindAll(l => l.StartsWith("Name: "));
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
			EnterPlayer("Ben", 2, 0);
			Assert.Equal(new[] { "Name: Ana", "Name: Ben" }, ListedNames());

			Driver.Click("ListPlayerNextButton");
			Driver.Wait(0.5f);

			Assert.True(Printed("scene: LoadingScene"));
			Assert.Equal("PlayScreen", Runtime.CurrentScene);
			Assert.Equal(2, this.playersAtPlay.Count);
			Assert.Equal("Ana", this.playersAtPlay[0].GetPlayerName());
			Assert.Equal(ConfigTrivial.AGE_5_6, this.playersAtPlay[0].GetAgeRange());
			Assert.Equal(2, this.playersAtPlay[0].GetIdAvatar());
			Assert.Equal(2, this.playersAtPlay[0].GetAvatar().GetAvatarProfile());
			Assert.Equal("Ben", this.playersAtPlay[1].GetPlayerName());
			Assert.Equal(ConfigTrivial.AGE_7_8, this.playersAtPlay[1].GetAgeRange());
			Assert.Equal(1, this.playersAtPlay[1].GetIdAvatar());
			Assert.Equal(1, this.playersAtPlay[1].GetAvatar().GetAvatarProfile());
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void AnEmptyNameIsRefused()
		{
			StartSetup();
			Driver.Click("NumPlayerNextButton");
			Driver.Wait(1.5f);

			Driver.Click("DataPlayerNextButton");
			Assert.Equal(0f, GameObject.Find("ValidatorPanel").transform.position.x, 1);
			Driver.Wait(3f);
			Assert.Equal(21f, GameObject.Find("PlayersList").transform.position.x, 1);

			EnterPlayer("Ana", 0, 0);
			Assert.Equal(new[] { "Name: Ana" }, ListedNames());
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
			Assert.Equal(new[] { "Name: Ben" }, ListedNames());

			Driver.Click("ListPlayerAddButton");
			Driver.Wait(1.5f);
			EnterPlayer("Cy", 0, 0);
			Assert.Equal(new[] { "Name: Ben", "Name: Cy" }, ListedNames());

			Driver.Click("ListPlayerNextButton");
			Driver.Wait(0.5f);
			Assert.Equal(new[] { "Ben", "Cy" }, this.playersAtPlay.ConvertAll(p => p.GetPlayerName()));
			Assert.Empty(Runtime.Errors);
		}
	}
}
