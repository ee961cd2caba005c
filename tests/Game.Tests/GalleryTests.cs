// The tale gallery (issue 6): the list comes from the replacement catalog server (started here,
// on a free loopback port, with HTTP_PROXY pointing the game's catalog URL at it), the tiles show
// its covers and descriptions, a tapped tile asks the grown-ups' check, and only a right answer
// opens that tile's store link; an unreachable catalog shows the error text; BtnBack goes home
// (also when no tiles were made).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GalleryTests : GameTest, IDisposable
	{
		private readonly CatalogServer.Server server = new CatalogServer.Server(0);
		private readonly List<string> requests = new List<string>();

		public GalleryTests()
		{
			this.server.Log = line => { lock (this.requests) this.requests.Add(line); };
			this.server.Start();
			Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + this.server.Port);
		}

		public new void Dispose()
		{
			Environment.SetEnvironmentVariable("HTTP_PROXY", null);
			this.server.Stop();
			base.Dispose();
		}

		/// <summary>The English tales of the data file the server ships.</summary>
		private static JsonArray EnglishTales()
		{
			string file = Path.Combine(Path.GetDirectoryName(typeof(CatalogServer.Server).Assembly.Location), "tales.json");
			return (JsonArray)JsonNode.Parse(File.ReadAllText(file))["tales"]["EN"];
		}

		/// <summary>The copies MenuGallery made of a tile template, in the order of the list.</summary>
		private static T[] Tiles<T>(string template) where T : Component
		{
			return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.name == template + "(Clone)").ToArray();
		}

		/// <summary>Taps the first tile, then the grown-ups' answer that is right (or a wrong one).</summary>
		private static void TapFirstTileAndAnswer(bool right)
		{
			Driver.Click("CommonBg(Clone)");
			SelectTextEngine engine = Driver.Find("SelectTextEngine").GetComponent<SelectTextEngine>();
			int idSuccess = (int)typeof(SelectItemEngine).GetField("idSuccess", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(engine);
			Assert.True(engine.transform.childCount > 0, "the grown-ups' check is open");
			int answer = right ? idSuccess : (idSuccess == 0 ? 1 : 0);
			// The answer's background (named by id, with the collider) is what a tap hits.
			GameObject background = engine.GetComponentsInChildren<BoxCollider>().First(c => c.name == answer.ToString()).gameObject;
			Tap(background);
			Driver.Wait(3f);
		}

		private static bool TilesShown()
		{
			return Tiles<GUITexture>("CommonBg").All(g => g.color.a > 0.4f) && Tiles<GUIText>("CommonText").All(t => t.color.a > 0.9f);
		}

		[Fact]
		public void ListComesFromServerAndTilesShowCoversAndWrappedDescriptions()
		{
			this.Start("TaleGallery");
			Driver.Wait(1f);

			Assert.Contains(this.requests, r => r.StartsWith("GET http://www.stories-catalog.example/news/stories.php?id=13&lang=1 ") && r.EndsWith(" 200"));
			JsonArray tales = EnglishTales();
			GUIText[] texts = Tiles<GUIText>("CommonText");
			GUITexture[] covers = Tiles<GUITexture>("CommonImage");
			Assert.Equal(6, texts.Length);
			for (int i = 0; i < texts.Length; i++)
			{
				Assert.Contains("\n", texts[i].text);
				Assert.Equal((string)tales[i]["description"], string.Join(" ", texts[i].text.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
				// Each cover is the PNG the server lists (400x300 placeholder).
				Assert.Equal(400, covers[i].texture.width);
			}
			Assert.True(TilesShown(), "tiles faded in");
			// The loading items are gone.
			Assert.False(Driver.Find("LoadingIcon").GetComponent<PlayMakerFSM>().enabled);
			Assert.Equal(0f, Driver.Find("TxtLoading").GetComponent<GUIText>().color.a);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void PassedCheckOpensThatTilesLinkAndShowsTilesAgain()
		{
			this.Start("TaleGallery");
			Driver.Wait(1f);
			TapFirstTileAndAnswer(true);

			Assert.Equal(new[] { "url: " + (string)EnglishTales()[0]["linkGooglePlay"] }, Runtime.Lines.Where(l => l.StartsWith("url: http")).ToArray());
			Assert.True(TilesShown(), "tiles shown again");
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void FailedCheckShowsTilesAgainWithoutUrl()
		{
			this.Start("TaleGallery");
			Driver.Wait(1f);
			TapFirstTileAndAnswer(false);

			Assert.DoesNotContain(Runtime.Lines, l => l.StartsWith("url: http"));
			Assert.True(TilesShown(), "tiles shown again");
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void UnreachableCatalogShowsErrorTextAndBackStillGoesHome()
		{
			// A loopback port nobody listens on.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);

			this.Start("TaleGallery");
			Driver.Wait(1f);

			Assert.Equal("There is a fault in the network connection", Driver.Find("TxtLoading").GetComponent<GUIText>().text);
			Assert.Empty(Tiles<GUIText>("CommonText"));
			// With no tiles made, the way back still runs clean.
			Driver.Click("BtnBack");
			Driver.Wait(1f);
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void BackButtonReturnsHome()
		{
			this.Start("TaleGallery");
			Driver.Wait(1f);
			Driver.Click("BtnBack");
			Driver.Wait(1f);

			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheTitleOfLanguageSlotTenIsTheCatalanOne()
		{
			// Slot 10 of the label tables is Catalan; its labels are read by the same positions.
			PlayerPrefs.SetInt("TALE_LANG", 10);
			this.Start("TaleGallery");
			Driver.Wait(1f);

			Assert.Equal("NOVETATS!", Shown("TextTitleGallery"));
			Assert.Empty(Runtime.Errors);
		}
	}
}
