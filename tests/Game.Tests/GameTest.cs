// Shared setup: each test starts the program anew with its own PlayerPrefs folder, a seeded
// random generator and the output kept in Runtime.Lines. Tests run one at a time (the engine
// stand-in is one process-wide world, as Unity's is).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public abstract class GameTest : IDisposable
	{
		protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		protected GameTest()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", this.DataPath);
			Environment.SetEnvironmentVariable("GAME_LANGUAGE", null);
			Runtime.Output = null;
			UnityEngine.Random.InitState(1);
		}

		/// <summary>A new start of the program at that scene.</summary>
		protected void Start(string scene) { Driver.Start(scene); }

		protected bool Printed(string text) { return Runtime.Lines.Exists(l => l.Contains(text)); }

		/// <summary>What `show` lists for the objects of that name ("NAME: x" or "NAME#N: x"), trimmed, in its order.</summary>
		protected static List<string> Listed(string name)
		{
			Regex line = new Regex("^" + Regex.Escape(name) + "(#[0-9]+)?: ");
			return Driver.Show().Where(l => line.IsMatch(l)).Select(l => line.Replace(l, "").Trim()).ToList();
		}

		/// <summary>Press and release over the object, one frame each, with no wait after (Driver.Click waits half a second).</summary>
		protected static void Tap(GameObject go)
		{
			Vector3 p = Driver.ScreenPoint(go);
			Input.SetMouse(p, true);
			Runtime.Step();
			Input.SetMouse(p, false);
			Runtime.Step();
		}

		/// <summary>What `show` lists first for that name, or null.</summary>
		protected static string Shown(string name) { return Listed(name).FirstOrDefault(); }

		public void Dispose()
		{
			if (Directory.Exists(this.DataPath)) Directory.Delete(this.DataPath, true);
		}
	}
}
