// The tale gallery ("TaleGallery"). MenuGallery's screen: the title SCTextUI writes, the back
// button, the loading items (a PlayMaker-driven icon) and the loading text, the grown-ups' check
// "SelectTextEngine" (ParentalControl on a SelectTextEngine) with its timer, and the three
// templates MenuGallery copies once per tale: background, cover and description.
// MenuGallery reads its list from the web catalog (see stubs/CatalogServer) through WWW.
// GUI positions are viewport points with pixel rectangles about them (1024x768 screen); the tiles
// sit at the screen's centre and SLScaleGUI lays them out from there.
using System;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		[Scene("TaleGallery")]
		private static void TaleGallery() { GalleryBuilder.Scene(); }
	}

	/// <summary>The gallery's objects (its own class, so its small makers clash with no other scene's).</summary>
	internal static class GalleryBuilder
	{
		public static void Scene()
		{
			Faded(Label("TextTitleGallery", 0.5f, 0.92f, TextAnchor.MiddleCenter));
			Faded(Build.Gui("BtnBack", null, 0.06f, 0.92f, 64, 64));

			// The loading items: an icon a PlayMaker machine turns, and the text under it.
			GUITexture loadingIcon = Faded(Build.Gui("LoadingIcon", null, 0.5f, 0.6f, 96, 96));
			loadingIcon.gameObject.AddComponent<PlayMakerFSM>();
			GUIText loading = Faded(Label("TxtLoading", 0.5f, 0.45f, TextAnchor.MiddleCenter));
			loading.text = "Loading...";

			HomeMenuBuilder.ParentalCheck();

			MenuGallery menu = Build.Object("MenuGallery").AddComponent<MenuGallery>();
			menu.CommonBg = Asset("CommonBg", () => AssetGui("CommonBg", 440, 408));
			menu.CommonImage = Asset("CommonImage", () => AssetGui("CommonImage", 400, 300));
			menu.CommonText = Asset("CommonText", AssetText);
			menu.LoadingItems = new GameObject[] { loadingIcon.gameObject };
			menu.TxtLoading = loading.gameObject;
		}

		/// <summary>
		/// A serialized reference to a prefab: made once through the engine's prefab store, so it
		/// stays out of the scene as Unity's assets do.
		/// </summary>
		private static GameObject Asset(string name, Func<GameObject> build)
		{
			string path = "host/TaleGallery/" + name;
			Runtime.RegisterPrefab(path, build);
			return (GameObject)Resources.Load(path);
		}

		/// <summary>A tile template: a GUI texture at the screen's centre whose art has that pixel size.</summary>
		private static GameObject AssetGui(string name, int width, int height)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(0.5f, 0.5f, 0);
			go.AddComponent<GUITexture>().texture = new Texture2D(width, height) { name = name };
			go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>The description template: a GUI text at the screen's centre, running right and down.</summary>
		private static GameObject AssetText()
		{
			GameObject go = new GameObject("CommonText");
			go.transform.position = new Vector3(0.5f, 0.5f, 0);
			go.AddComponent<GUIText>().anchor = TextAnchor.UpperLeft;
			go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>A GUIText at a viewport point, filled in by the game.</summary>
		private static GUIText Label(string name, float vx, float vy, TextAnchor anchor)
		{
			GameObject go = Build.Object(name);
			go.transform.position = new Vector3(vx, vy, 0);
			GUIText text = go.AddComponent<GUIText>();
			text.anchor = anchor;
			return text;
		}

		/// <summary>Gives the object the SCFade that MenuGallery and VisibilityItems fade it with.</summary>
		private static T Faded<T>(T c) where T : Component
		{
			c.gameObject.AddComponent<SCFade>();
			return c;
		}
	}
}
