// One builder per scene name, registered with the engine stand-in, and the prefabs whose
// components the code reads. A builder creates only the objects the scripts look up.
// Each builder is a static method of Scenes marked [Scene("Name")] (or [Prefab("path")]).
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class SceneAttribute : Attribute
	{
		public readonly string Name;
		public SceneAttribute(string name) { this.Name = name; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class PrefabAttribute : Attribute
	{
		public readonly string Path;
		public PrefabAttribute(string path) { this.Path = path; }
	}

	public static partial class Scenes
	{
		public static void Register()
		{
			foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				MethodInfo method = m;
				SceneAttribute scene = method.GetCustomAttribute<SceneAttribute>();
				if (scene != null) Runtime.RegisterScene(scene.Name, () => method.Invoke(null, null));
				PrefabAttribute prefab = method.GetCustomAttribute<PrefabAttribute>();
				if (prefab != null) Runtime.RegisterPrefab(prefab.Path, () => (GameObject)method.Invoke(null, null));
			}
		}

		[Scene("LoadingScene")]
		private static void LoadingScene()
		{
			Build.Object("MenuLoadingScreen").AddComponent<MenuLoadingScreen>();
		}
	}
}
