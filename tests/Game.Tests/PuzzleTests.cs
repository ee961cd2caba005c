// The puzzle-sheet picker, opened by its scene name as nothing loads it: a category lays out its
// sheets with outlines on the missing pieces, a tapped sheet (through SheetSelectionClick) moves on
// to the difficulties, a difficulty ends the screen, back goes home, and the sounds setting holds.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class PuzzleTests : GameTest
	{
		/// <summary>The picker from a new start, its categories slid in.</summary>
		private void Open()
		{
			Start("PuzzleSelection");
			Driver.Wait(1f);
		}

		private static void PickCategory(string name)
		{
			Driver.Click(name);
			Driver.Wait(1f);
		}

		private static List<GameObject> Sheets()
		{
			return Driver.Find("ScrollPannel").GetComponentsInChildren<SheetSelection>().Select(s => s.gameObject).ToList();
		}

		private static string SpriteOf(GameObject sheet, string child)
		{
			Sprite sprite = sheet.transform.Find(child).GetComponent<Image>().sprite;
			return sprite == null ? null : sprite.name;
		}

		private static float X(string name) { return Driver.Find(name).transform.position.x; }

		[Fact]
		public void ACategoryShowsItsSheetsWithOutlinesWhereThePiecesAreMissing()
		{
			// Piece p2 of the first sheet of the first category was collected.
			PlayerPrefs.SetInt("0101p2", 1);
			Open();

			PickCategory("Category1");

			List<GameObject> sheets = Sheets();
			Assert.Equal(new[] { 1, 2, 3 }, sheets.Select(s => s.GetComponent<SheetSelection>().GetSheetNumber()));
			Assert.Equal(new[] { "01_sprite", "02_sprite", "03_sprite" }, sheets.Select(s => s.GetComponent<Image>().sprite.name));
			Assert.Equal(new[] { 200f, 650f, 1100f }, sheets.Select(s => s.transform.localPosition.x));
			Assert.Equal(1300f, Driver.Find("ScrollPannel").GetComponent<RectTransform>().sizeDelta.x);
			Assert.Equal(new[] { "p1", null, "p3", "p4", "p5", "p6" }, new[] { "p1", "p2", "p3", "p4", "p5", "p6" }.Select(p => SpriteOf(sheets[0], p)));
			Assert.Equal("p2", SpriteOf(sheets[1], "p2"));
			Assert.Null(SpriteOf(sheets[0], "pannel"));
			Assert.Equal(0f, X("SheetSelection"), 3);
			Assert.Equal(-21f, X("CategorySelection"), 3);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void BackFromTheSheetsDropsThemForTheNextCategory()
		{
			Open();
			PickCategory("Category1");

			Driver.Click("BtnBack");
			Driver.Wait(1f);
			Assert.Empty(Sheets());
			Assert.Equal(0f, X("CategorySelection"), 3);
			Assert.Equal(21f, X("SheetSelection"), 3);

			PickCategory("Category2");

			Assert.Equal(new[] { 1, 2 }, Sheets().Select(s => s.GetComponent<SheetSelection>().GetSheetNumber()));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ATappedSheetMovesOnToTheDifficultyPanel()
		{
			Open();
			PickCategory("Category1");
			Runtime.Lines.Clear();

			Driver.Click("Sheet(Clone)");
			Driver.Wait(1f);

			Assert.Equal(new[] { "sound: button_click", "sound: flip02" }, Runtime.Lines.Where(l => l.StartsWith("sound: ")));
			Assert.Equal(0f, X("DifficultySelection"), 3);
			Assert.Equal(-21f, X("SheetSelection"), 3);
			// Kept for the way back to the sheets.
			Assert.Equal(3, Sheets().Count);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ADifficultyEndsTheScreen()
		{
			Open();
			PickCategory("Category1");
			Driver.Click("Sheet(Clone)");
			Driver.Wait(1f);

			Driver.Click("Difficulty1");

			Assert.Equal(0f, Driver.Find("BtnBack").GetComponent<GUITexture>().color.a, 3);
			Assert.False(Driver.Find("Difficulty1").GetComponent<Renderer>().enabled);
			Assert.False(Driver.Find("LblTitleDifficulty").GetComponent<Renderer>().enabled);
			// No scene follows the picker: it loads the level queued before it, none on a new start.
			Assert.Contains("mNextLevelToLoad ", Runtime.Lines);
			Assert.Equal("PuzzleSelection", Runtime.CurrentScene);
		}

		[Fact]
		public void BackFromTheCategoriesReturnsHome()
		{
			Open();

			Driver.Click("BtnBack");
			Driver.Wait(0.5f);

			Assert.Equal("TaleHomeMenu", Runtime.CurrentScene);
			Assert.Contains("sound: button_click", Runtime.Lines);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void WithTheSoundsOffThePickerIsSilent()
		{
			PlayerPrefs.SetInt("SOUNDS_MODE", (int)FenteVioManager.SoundsMode.SoundsOff);
			Open();
			PickCategory("Category1");
			Driver.Click("Sheet(Clone)");
			Driver.Wait(1f);
			Driver.Click("BtnBack");
			Driver.Wait(1f);

			Assert.Equal(0f, X("SheetSelection"), 3);
			Assert.DoesNotContain(Runtime.Lines, l => l.StartsWith("sound: "));
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void TheTappedSheetIsTheOneKept()
		{
			Open();
			PickCategory("Category1");

			Driver.Click("Sheet(Clone)#2");
			Driver.Wait(1f);

			FieldInfo sheet = typeof(PuzzleSelection).GetField("mSheetNumber", BindingFlags.Static | BindingFlags.NonPublic);
			Assert.Equal(2, (int)sheet.GetValue(null));
			Assert.Equal(0f, X("DifficultySelection"), 3);
			Assert.Empty(Runtime.Errors);
		}
	}
}
