// The host's part of a player: clicks, drags and typing by object name, waiting game time, and
// reading what is on screen. The console (Program) and the tests both drive the game with it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	public static class Driver
	{
		/// <summary>Forgets everything, registers the scenes and loads the first one.</summary>
		public static void Start(string sceneName)
		{
			Runtime.Reset();
			// A new start of the program: the game's lazily made singleton is made anew.
			typeof(FenteVioManager).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			Scenes.Register();
			Runtime.LoadScene(sceneName);
			Wait(0.2f);
		}

		public static void Wait(float seconds) { Runtime.Run(seconds); }

		/// <summary>The active object of that name; "NAME#N" is the N-th of several (from 1, in scene order).</summary>
		public static GameObject Find(string name)
		{
			int hash = name.LastIndexOf('#');
			int n;
			GameObject go;
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
			{
				string plain = name.Substring(0, hash);
				go = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == plain).Skip(n - 1).FirstOrDefault();
			}
			else
			{
				go = GameObject.Find(name);
			}
			if (go == null) throw new ArgumentException("no active object named " + name);
			return go;
		}

		/// <summary>Where on screen an object is: its collider's, renderer's or GUI rect's centre.</summary>
		public static Vector3 ScreenPoint(GameObject go)
		{
			GUIElement gui = go.GetComponent<GUIElement>();
			if (gui != null)
			{
				Rect r = gui.GetScreenRect();
				return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			}
			Collider col = go.GetComponent<Collider>();
			Renderer shown = go.GetComponent<Renderer>();
			Vector3 world = col != null ? col.bounds.center : shown != null && shown.bounds.size != Vector3.zero ? shown.bounds.center : go.transform.position;
			Vector3 p = Camera.main.WorldToScreenPoint(world);
			return new Vector3(p.x, p.y, 0);
		}

		/// <summary>Press and release over the object; uGUI handlers get their pointer events too.</summary>
		public static void Click(string name)
		{
			GameObject go = Find(name);
			Vector3 p = ScreenPoint(go);
			if (!OnScreen(p)) throw new ArgumentException(name + " is not on the screen");
			PointerEventData e = new PointerEventData(null) { position = p, pointerPress = go };
			Input.SetMouse(p, true);
			foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
			Runtime.Step();
			Input.SetMouse(p, false);
			foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(e);
			Runtime.Step();
			Wait(0.5f);
		}

		/// <summary>Whether any of the object's box (its GUI rect, or its renderer's bounds) is on the screen.</summary>
		private static bool Visible(GameObject go)
		{
			GUIElement gui = go.GetComponent<GUIElement>();
			Renderer r = go.GetComponent<Renderer>();
			if (gui == null && (r == null || r.bounds.size == Vector3.zero)) return OnScreen(ScreenPoint(go));
			Rect rect = gui != null ? gui.GetScreenRect() : default(Rect);
			Vector3 min = gui != null ? new Vector3(rect.xMin, rect.yMin, 0) : Camera.main.WorldToScreenPoint(r.bounds.min);
			Vector3 max = gui != null ? new Vector3(rect.xMax, rect.yMax, 0) : Camera.main.WorldToScreenPoint(r.bounds.max);
			return max.x >= 0 && min.x <= Screen.width && max.y >= 0 && min.y <= Screen.height;
		}

		private static bool OnScreen(Vector3 p) { return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height; }

		/// <summary>Press over one object, move in steps to the other, release there.</summary>
		public static void Drag(string from, string to) { Drag(Find(from), Find(to)); }

		/// <summary>
		/// The same between objects found otherwise (copies of a template share one name); without
		/// settle, no half-second wait after the release.
		/// </summary>
		public static void Drag(GameObject from, GameObject to, bool settle = true)
		{
			Vector3 a = ScreenPoint(from);
			Vector3 b = ScreenPoint(to);
			Input.SetMouse(a, true);
			Runtime.Step();
			for (int i = 1; i <= 10; i++)
			{
				Input.SetMouse(Vector3.Lerp(a, b, i / 10f), true);
				Runtime.Step();
			}
			Input.SetMouse(b, false);
			Runtime.Step();
			if (settle) Wait(0.5f);
		}

		/// <summary>Types into the active InputField (as if it had the focus), then ends the edit.</summary>
		public static void Type(string text)
		{
			InputField field = UnityEngine.Object.FindObjectsOfType<InputField>().FirstOrDefault();
			if (field == null) throw new InvalidOperationException("no active InputField");
			field.text = text;
			Runtime.Step();
		}

		public static void Key(KeyCode key)
		{
			Input.SetKeyDown(key);
			Runtime.Step();
			Wait(0.5f);
		}

		/// <summary>
		/// What is on screen, in scene order: each text as "NAME: text", and each picture (a renderer
		/// or GUI texture showing a texture or sprite) as "NAME: [texture] at (x, y)", its screen point.
		/// A name that several active objects share is given as the NAME#N that Find takes.
		/// </summary>
		public static List<string> Show()
		{
			List<GameObject> all = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToList();
			List<string> lines = new List<string>();
			foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
			{
				string text = TextOf(c);
				string picture = PictureOf(c);
				string shown = !string.IsNullOrEmpty(text) && (c is Text || Visible(c.gameObject)) ? text.Replace("\n", " / ")
					: picture != null && Visible(c.gameObject) ? "[" + picture + "] at " + At(ScreenPoint(c.gameObject)) : null;
				if (shown == null) continue;
				List<GameObject> named = all.FindAll(g => g.name == c.name);
				lines.Add((named.Count > 1 ? c.name + "#" + (named.IndexOf(c.gameObject) + 1) : c.name) + ": " + shown);
			}
			return lines;
		}

		private static string At(Vector3 p) { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F0}, {1:F0})", p.x, p.y); }

		/// <summary>The name of the texture or sprite a shown renderer or GUI texture draws, else null.</summary>
		private static string PictureOf(Component c)
		{
			if (c is GUITexture g) return g.enabled && g.color.a > 0 && g.texture != null ? g.texture.name : null;
			if (!(c is Renderer r) || !r.enabled || c.GetComponent<TextMesh>() != null) return null;
			Uni2DSprite sprite = c.GetComponent<Uni2DSprite>();
			if ((sprite != null ? sprite.VertexColor.a : r.material.color.a) <= 0) return null;
			if (c is SpriteRenderer s) return s.sprite != null ? s.sprite.name : null;
			return r.material.mainTexture != null ? r.material.mainTexture.name : null;
		}

		private static string TextOf(Component c)
		{
			if ((c is TextMesh || c is EasyFontTextMesh) && c.GetComponent<Renderer>() is Renderer r && !r.enabled) return null;
			if (c is TextMesh) return ((TextMesh)c).color.a > 0 ? ((TextMesh)c).text : null;
			if (c is GUIText) return ((GUIText)c).enabled && ((GUIText)c).color.a > 0 ? ((GUIText)c).text : null;
			if (c is EasyFontTextMesh) return ((EasyFontTextMesh)c).Text;
			if (c is Text) return ((Text)c).text;
			return null;
		}
	}
}
