// The start: does the engine's part. Loads "LoadingScene", runs frames at the fixed step and
// reads one command a line from standard input until it ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Runtime.Output = Console.WriteLine;
			Driver.Start("LoadingScene");
			Driver.Wait(2f);
			string line;
			while (!Runtime.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				try
				{
					if (!Execute(line)) break;
				}
				catch (Exception ex)
				{
					Console.WriteLine("error: " + ex.Message);
				}
			}
			return 0;
		}

		/// <summary>Runs one typed command; false for quit.</summary>
		private static bool Execute(string line)
		{
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (verb)
			{
				case "click": Driver.Click(rest); break;
				case "drag":
					int to = rest.IndexOf(" to ", StringComparison.Ordinal);
					if (to < 0) throw new ArgumentException("usage: drag NAME to NAME");
					Driver.Drag(rest.Substring(0, to).Trim(), rest.Substring(to + 4).Trim());
					break;
				case "type": Driver.Type(rest); break;
				case "key":
					if (rest != "escape") throw new ArgumentException("only: key escape");
					Driver.Key(KeyCode.Escape);
					break;
				case "wait": Driver.Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "scene":
					Runtime.LoadScene(rest);
					Driver.Wait(0.5f);
					break;
				case "show":
					foreach (string s in Driver.Show()) Console.WriteLine("  " + s);
					break;
				case "quit": return false;
				default: throw new ArgumentException("unknown command: " + verb);
			}
			return true;
		}
	}
}
