// Start of the replacement tale-catalog server (Server.cs): listens on 127.0.0.1 at the port given
// as the first argument, else in CATALOG_PORT, else 8089, prints each request, and runs until
// stopped (Ctrl+C). The game reaches it with HTTP_PROXY=http://127.0.0.1:<port>.
using System;
using System.Threading;

namespace CatalogServer
{
	internal static class Program
	{
		private const int DefaultPort = 8089;

		public static void Main(string[] args)
		{
			string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("CATALOG_PORT");
			Server server = new Server(string.IsNullOrEmpty(setting) ? DefaultPort : int.Parse(setting));
			server.Log = Console.WriteLine;
			server.Start();
			Console.WriteLine("catalog: listening on http://127.0.0.1:" + server.Port + "/ (for the game: HTTP_PROXY=http://127.0.0.1:" + server.Port + ")");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
