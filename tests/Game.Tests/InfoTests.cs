// The info hub and its three text screens (issue 5): labels and texts in the player's language,
// the slow scroll, dragging the text with its bounce back into the window, the ways back, the
// credits portrait and the instructions video.
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class InfoTests : GameTest
	{
		private void StartIn(string language, string scene)
		{
			Environment.SetEnvironmentVariable("GAME_LANGUAGE", language);
			this.Start(scene);
		}

		private static Transform Text() { return Driver.Find("Screen01/ScrollText").transform; }

		/// <summary>The window the text scrolls in (ScrollBounds).</summary>
		private static Bounds Window() { return Driver.Find("Screen01/ScrollBounds").GetComponent<Collider>().bounds; }

		/// <summary>Presses over the point and moves up by that many pixels a frame for ten frames (the
		/// first step starts the drag), not releasing.</summary>
		private static void DragUp(Vector3 p, float pixels)
		{
			Input.SetMouse(p, true);
			Runtime.Step();
			for (int i = 1; i <= 10; i++)
			{
				Input.SetMouse(p + new Vector3(0f, pixels * i, 0f), true);
				Runtime.Step();
			}
		}

		/// <summary>The text scrolls up on its own from local y -7 to its height + 3.5 in 60 s; a drag
		/// up moves it with the finger, and after release it bounces back to cover the window (it is
		/// taller than the window) and stays; a slow drag then glides on at the finger's speed.</summary>
		private void AssertScrollsAndDrags()
		{
			float height = Text().GetComponent<Collider>().bounds.size.y;
			float y0 = Text().position.y;
			Driver.Wait(2f);
			float y1 = Text().position.y;
			Assert.Equal(2f * (height + 3.5f + 7f) / 60f, y1 - y0, 2);

			// A finger on the text moves up 300 pixels in ten frames: the text follows (after the
			// first step, which starts the drag; till then it scrolls on its own) as far as the
			// finger, 10 units (the camera's view height, twice orthographicSize) in 768 pixels.
			Vector3 p = Driver.ScreenPoint(Driver.Find("Screen01"));
			DragUp(p, 30f);
			float dragged = Text().position.y;
			Assert.Equal(y1 + 2f * (height + 10.5f) / 1800f + 270f * 10f / 768f, dragged, 2);
			Assert.True(dragged < Window().max.y, "the text's top is still inside the window");
			Input.SetMouse(p + new Vector3(0f, 300f, 0f), false);
			Runtime.Step();
			Driver.Wait(1f);
			float settled = Text().position.y;
			Assert.True(settled >= Window().max.y - 0.01f && settled - height <= Window().min.y, "text covers the window: " + settled);
			Driver.Wait(1f);
			Assert.Equal(settled, Text().position.y, 3);

			// A slow drag up, 6 pixels a frame, then release: the text's first step after release is
			// the finger's last one, and it glides on more slowly until it stops.
			float step = 6f * 10f / 768f;
			DragUp(p, 6f);
			float released = Text().position.y;
			Assert.Equal(settled + 9f * step, released, 3);
			Input.SetMouse(p + new Vector3(0f, 60f, 0f), false);
			Runtime.Step();
			Assert.Equal(released + step, Text().position.y, 3);
			Driver.Wait(1f);
			float glide = Text().position.y - released;
			Assert.True(glide > 3f * step && glide < step / 0.15f, "glide: " + glide);
		}


		[Fact]
		public void HubLabelsInLanguageOpenEachScreenAndBackGoesHome()
		{
			this.StartIn("Spanish", "TaleChooseInfo");
			Assert.Equal("Info", Shown("TextTitleChooseInfo"));
			Assert.Equal("Para Padres", Shown("TextForParents"));
			Assert.Equal("Instrucciones", Shown("TextInstructions"));
			Assert.Equal("Créditos", Shown("TextCredits"));

			Driver.Click("BtnForParents");
			Assert.Equal("TaleForParents", Runtime.CurrentScene);
			this.Start("TaleChooseInfo");
			Driver.Click("BtnInstructions");
			Assert.Equal("TaleInstructions", Runtime.CurrentScene);
			this.Start("TaleChooseInfo");
			Driver.Click("BtnCredits");
			Assert.Equal("TaleInfo", Runtime.CurrentScene);
			this.Start("TaleChooseInfo");
			Assert.Empty(Runtime.Errors);
			Driver.Click("BtnBack");
			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
		}

		[Fact]
		public void ForParentsShowsLetterInLanguageScrollsDragsAndGoesBack()
		{
			this.StartIn("French", "TaleForParents");
			Assert.Equal("Pour les parents", Shown("TextForParents"));
			string letter = Driver.Find("Screen01/ScrollText").GetComponent<TextMesh>().text;
			Assert.StartsWith("Chers parents", letter);
			Assert.All(letter.Split('\n'), line => Assert.True(line.Replace("<b>", "").Replace("</b>", "").Length <= 44, line));

			this.AssertScrollsAndDrags();

			Driver.Click("ButtonHome");
			Assert.Equal("TaleChooseInfo", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);

			// A letter that ends in a web address, which has no space to break at, keeps every
			// character: the break goes into the address.
			Runtime.LoadScene("TaleForParents");
			string signed = "Find us at www.sunnyowl.com/baby-collection/for-parents-and-teachers";
			UnityEngine.Object.FindObjectOfType<MenuForParents>().ForParentsString = signed;
			Runtime.Step();
			Assert.Equal(signed, Driver.Find("Screen01/ScrollText").GetComponent<TextMesh>().text.Replace("\n", ""));
		}

		[Fact]
		public void InstructionsShowHowItWorksInLanguageScrollDragAndGoBack()
		{
			this.StartIn("English", "TaleInstructions");
			Assert.Equal("Instructions", Shown("TextInstructions"));
			string text = Driver.Find("Screen01/ScrollText").GetComponent<TextMesh>().text;
			Assert.StartsWith("Finally!", text);
			Assert.All(text.Split('\n'), line => Assert.True(line.Length <= 44, line));

			this.AssertScrollsAndDrags();

			Driver.Click("ButtonHome");
			Assert.Equal("TaleChooseInfo", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}

		[Theory]
		[InlineData("English", "https://www.youtube.com/watch?v=932gxEw2ddA")]
		[InlineData("Spanish", "https://www.youtube.com/watch?v=wlzB2-NuXro")]
		public void InstructionsVideoOpensTheLanguagesVideo(string language, string url)
		{
			this.StartIn(language, "TaleInstructions");
			Driver.Click("ButtonNav");
			Assert.True(this.Printed("url: " + url));
			Assert.Equal("TaleInstructions", Runtime.CurrentScene);
		}

		[Fact]
		public void CreditsInLanguagePlaceIllustratorPortraitScrollDragAndGoBack()
		{
			this.StartIn("Spanish", "TaleInfo");
			Assert.Equal("Créditos", Shown("Title"));
			TextMesh credits = Driver.Find("Screen01/ScrollText").GetComponent<TextMesh>();
			string[] lines = credits.text.Split('\n');
			int illustrator = Array.FindIndex(lines, l => l.Contains("Ilustrador"));
			float lineHeight = credits.GetComponent<Collider>().bounds.size.y / lines.Length;
			Transform portrait = Driver.Find("SpriteIllustrator").transform;
			Assert.Equal(credits.transform.position.y - (illustrator + 1) * lineHeight, portrait.position.y, 2);
			Assert.Null(GameObject.Find("SpriteWriter"));

			this.AssertScrollsAndDrags();

			Driver.Click("ButtonClose");
			Assert.Equal("TaleChooseInfo", Runtime.CurrentScene);
			Assert.Empty(Runtime.Errors);
		}
	}
}
