// Shared setup: each test starts the program anew with its own PlayerPrefs folder, a seeded
// random generator and the output kept in Runtime.Lines. Tests run one at a time (the engine
// stand-in is one process-wide world, as Unity's is).
using System;
using System.IO;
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

		public void Dispose()
		{
			if (Directory.Exists(this.DataPath)) Directory.Delete(this.DataPath, true);
		}
	}
}
