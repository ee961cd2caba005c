// Stand-in for the engine's services: Time (fixed step), Input (set by the host), Screen,
// Camera (orthographic, size 5, at z -10 looking along +z), Physics raycasts against colliders,
// Application, Debug, yield instructions and the script attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Every frame lasts exactly 1/30 s here, and timeScale does not change it; in Unity
		/// deltaTime is the measured frame time, scaled by timeScale.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		/// <summary>
		/// Unlike Unity, this does not restart from zero when a scene loads; it always equals time.
		/// </summary>
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get { return Runtime.FrameCount; } }
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

	/// <summary>Input state for one frame; only the host and the tests set it.</summary>
	public static class Input
	{
		private static bool held, heldBefore;
		private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool multiTouchEnabled = true;

		/// <summary>
		/// Only the left button (0) is tracked; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && heldBefore; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// True only in the frame the key was set, the same as GetKeyDown; Unity's GetKey stays
		/// true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>Host API: the mouse for the next frame (down and up follow from the last frame).</summary>
		public static void SetMouse(Vector3 screenPosition, bool buttonHeld)
		{
			mousePosition = screenPosition;
			held = buttonHeld;
		}
		/// <summary>Host API: a key pressed during the next frame.</summary>
		public static void SetKeyDown(KeyCode key) { keysDown.Add(key); }
		/// <summary>Host API: the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] t) { touches = t ?? new Touch[0]; }

		internal static void EndFrame()
		{
			heldBefore = held;
			keysDown.Clear();
		}
		internal static void Clear()
		{
			held = heldBefore = false;
			keysDown.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static float dpi { get { return 132f; } }
	}

	public class Camera : Behaviour
	{
		internal static Camera mainCamera;
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>The scene's camera tagged MainCamera, else one the engine keeps at (0, 0, -10).</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.gameObject.tag == "MainCamera") return c;
				// When no object is tagged MainCamera, Unity gives null, but this stub makes its
				// own camera and keeps it.
				if (mainCamera == null)
				{
					GameObject go = new GameObject("Main Camera");
					go.transform.position = new Vector3(0, 0, -10);
					DontDestroyOnLoad(go);
					mainCamera = go.AddComponent<Camera>();
				}
				return mainCamera;
			}
		}

		private float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			// The ray always runs along +z from the near plane, ignoring the camera's rotation,
			// even when orthographic is false; Unity's ray would follow both.
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		/// <summary>
		/// Always null, where Unity gives the Rigidbody attached to the collider.
		/// </summary>
		public Rigidbody rigidbody { get { return null; } }
	}

	public class Rigidbody : Component { }

	/// <summary>A collider: a box (size and centre, times the transform's scale; rotation ignored).</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Vector3 center;

		/// <summary>A collider added to an object with a renderer takes the renderer's box, as in Unity.</summary>
		internal void FitTo(GameObject go)
		{
			Renderer r = go.GetComponent<Renderer>();
			if (r == null) return;
			Bounds local = r.localBounds;
			size = local.size;
			center = local.center;
		}

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float d;
			if (!enabled || !gameObject.activeInHierarchy || !bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
			hit.collider = this;
			hit.distance = d;
			hit.point = ray.GetPoint(d);
			return true;
		}
	}

	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity); }
		/// <summary>The nearest enabled collider of an active object that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				RaycastHit h;
				if (c.Raycast(ray, out h, maxDistance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			}
			return found;
		}
		/// <summary>
		/// The layer mask is ignored, so every collider can be hit; Unity tests only colliders on
		/// the mask's layers.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray, out hit, maxDistance); }
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		/// <summary>The host is a desktop: mouse input, no touches.</summary>
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
	}

	public enum SystemLanguage { English, Spanish, French, German, Italian, Portuguese, Unknown }
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Jumps straight from 0 to 1; Unity also reports the progress in between.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		/// <summary>Where PlayerPrefs live: the setting GAME_DATA_PATH, else a folder under the user's data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "trivial-game");
				return p;
			}
		}
		/// <summary>The system's language: the setting GAME_LANGUAGE (e.g. Spanish), else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage l;
				return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE") ?? "", true, out l) ? l : SystemLanguage.English;
			}
		}
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get { return Runtime.CurrentScene; } }

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Runtime.RequestLoad(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Runtime.RequestLoad(name, op);
			return op;
		}
		/// <summary>Opening a URL is the system's part: the stand-in prints it.</summary>
		public static void OpenURL(string url) { Runtime.Report("url: " + url); }
		public static void Quit() { Runtime.QuitRequested = true; Runtime.Report("quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Print(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Runtime.Print("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Runtime.Print("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		/// <summary>
		/// Draws nothing; Unity shows the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>A coroutine that yields it waits while <see cref="keepWaiting"/> is true.</summary>
	public abstract class CustomYieldInstruction : System.Collections.IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type m_Type0;
		public RequireComponent(Type type) { this.m_Type0 = type; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
