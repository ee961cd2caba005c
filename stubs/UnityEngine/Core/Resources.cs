// Stand-in for Resources.Load (Unity's Assets/Resources folder, here src/Resources copied to the
// build output), the asset types it returns (TextAsset, Texture2D, Sprite, AudioClip) and
// PlayerPrefs, kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public byte[] bytes { get; internal set; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get { return new Rect(0, 0, texture.width, texture.height); } }
		/// <summary>
		/// The rect and pivot are ignored: the rect property always spans the whole texture, unlike
		/// Unity, which keeps the rect passed in.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
		/// <summary>A clip of that length (seconds of game time when played).</summary>
		public static AudioClip Create(string name, float length) { return new AudioClip { name = name, length = length }; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>The asset at that path (no extension), of the type asked; null when there is none.</summary>
		public static Object Load(string path, Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				GameObject prefab = Runtime.LoadPrefab(path);
				if (prefab != null) return prefab;
			}
			string file = Find(path);
			if (file == null) return null;
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object asset;
			switch (ext)
			{
				case ".xml": case ".json": case ".txt": case ".bytes": case ".csv":
					byte[] data = File.ReadAllBytes(file);
					asset = new TextAsset { bytes = data, text = new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF') };
					break;
				case ".png": case ".jpg": case ".jpeg": case ".psd": case ".tga":
					// Every loaded image is 1 by 1 here, whatever the file holds; Unity gives the
					// image's real width and height.
					Texture2D texture = new Texture2D(1, 1) { name = name };
					asset = type == typeof(Sprite) ? (Object)new Sprite { texture = texture } : texture;
					break;
				case ".wav": case ".mp3": case ".ogg":
					asset = new AudioClip { length = WavLength(file) };
					break;
				case ".prefab":
					GameObject go = new GameObject(name, false);
					go.isAsset = true;
					asset = go;
					break;
				default:
					return null;
			}
			asset.name = name;
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		private static string Find(string path)
		{
			string full = Path.Combine(Runtime.ResourcesPath, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir, name + ".*"))
				if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta")) return f;
			return null;
		}

		/// <summary>Seconds of a PCM WAV file from its header; 0 for a blank placeholder.</summary>
		private static float WavLength(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			if (b.Length < 44 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF") return 0f;
			int byteRate = BitConverter.ToInt32(b, 28);
			int dataSize = BitConverter.ToInt32(b, 40);
			return byteRate > 0 ? (float)dataSize / byteRate : 0f;
		}

		/// <summary>
		/// Reports done at once and unloads nothing; Unity's operation completes asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	/// <summary>Saved settings: a JSON file under Application.persistentDataPath, written on each change.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, JsonElement> values;
		private static string loadedFrom;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		private static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			// Each Set writes the whole file at once; Unity keeps changes in memory until Save or
			// quitting.
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}
}
