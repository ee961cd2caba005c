// Replacement for the tale-catalog web server that the gallery (MenuGallery, through LoadURL and
// WWW) reads: "<dir>/stories.php?id=<tale>&lang=<n>" answers {"tales":[{"image","description",
// "linkAppStore","linkGooglePlay"}]} for language number n, and "<dir>/covers/<file>" the cover
// images it lists. Both come from files beside this program: tales.json (the tales per language,
// and which language each number means) and covers/ (blank placeholder PNGs).
// It listens on loopback only and answers by path, whatever the host: a request in absolute form
// ("GET http://host/path HTTP/1.1", as sent to a proxy) is answered like "GET /path", so the game
// reaches it with HTTP_PROXY pointing here and its own URL unchanged. The cover URLs it lists are
// absolute, on the host the request named, beside stories.php. The id is not used: every tale of
// the language is listed. One request a connection (the reply says "Connection: close").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Unicode;
using System.Threading.Tasks;
using System.Web;

namespace CatalogServer
{
	public class Server
	{
		private const string CatalogFile = "stories.php";
		private const string CoversFolder = "covers";

		private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
		{
			Encoder = JavaScriptEncoder.Create(UnicodeRanges.All)
		};

		private readonly string dataFolder;
		private readonly TcpListener listener;

		/// <summary>Where each request goes, one line each ("GET /news/stories.php?... 200"); may be null.</summary>
		public Action<string> Log;

		/// <summary>A server on 127.0.0.1 at that port (0: any free port), reading the files beside this program.</summary>
		public Server(int port)
		{
			this.dataFolder = Path.GetDirectoryName(typeof(Server).Assembly.Location);
			this.listener = new TcpListener(IPAddress.Loopback, port);
		}

		/// <summary>The port it listens on (known once started).</summary>
		public int Port
		{
			get { return ((IPEndPoint)this.listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			this.listener.Start();
			Task.Run(() => this.AcceptLoop());
		}

		public void Stop()
		{
			this.listener.Stop();
		}

		private async Task AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await this.listener.AcceptTcpClientAsync().ConfigureAwait(false);
				}
				catch (Exception)
				{
					// Stopped.
					return;
				}
				_ = Task.Run(() => this.Serve(client));
			}
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII, false, 1024, true);
				string requestLine = reader.ReadLine();
				if (requestLine == null)
				{
					return;
				}
				string host = null;
				string header;
				while (!string.IsNullOrEmpty(header = reader.ReadLine()))
				{
					if (header.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
					{
						host = header.Substring(5).Trim();
					}
				}

				int status = 404;
				string type = "text/plain; charset=utf-8";
				byte[] body = Encoding.UTF8.GetBytes("not found");
				string[] parts = requestLine.Split(' ');
				if (parts.Length == 3 && parts[0] == "GET")
				{
					// Absolute form (to a proxy) or origin form ("/path?query").
					Uri target = new Uri(new Uri("http://" + (host ?? "localhost") + "/"), parts[1]);
					string[] segments = target.AbsolutePath.Split('/');
					string last = segments[segments.Length - 1];
					if (last == CatalogFile)
					{
						string folder = target.AbsolutePath.Substring(0, target.AbsolutePath.Length - last.Length);
						string tales = this.Catalog(HttpUtility.ParseQueryString(target.Query)["lang"], "http://" + target.Authority + folder);
						if (tales != null)
						{
							status = 200;
							type = "application/json; charset=utf-8";
							body = Encoding.UTF8.GetBytes(tales);
						}
					}
					else if (segments.Length >= 2 && segments[segments.Length - 2] == CoversFolder)
					{
						string file = Path.Combine(this.dataFolder, CoversFolder, Path.GetFileName(Uri.UnescapeDataString(last)));
						if (last.Length > 0 && File.Exists(file))
						{
							status = 200;
							type = "image/png";
							body = File.ReadAllBytes(file);
						}
					}
				}

				string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
					+ "Content-Type: " + type + "\r\n"
					+ "Content-Length: " + body.Length + "\r\n"
					+ "Connection: close\r\n\r\n";
				byte[] headBytes = Encoding.ASCII.GetBytes(head);
				stream.Write(headBytes, 0, headBytes.Length);
				stream.Write(body, 0, body.Length);
				if (this.Log != null)
				{
					this.Log(requestLine + " " + status);
				}
			}
		}

		/// <summary>
		/// The catalog for a language number, its images made absolute against baseUrl (the folder of
		/// stories.php); null when tales.json names no such language.
		/// </summary>
		private string Catalog(string lang, string baseUrl)
		{
			JsonNode data = JsonNode.Parse(File.ReadAllText(Path.Combine(this.dataFolder, "tales.json")));
			JsonNode code = lang == null ? null : data["languages"][lang];
			JsonArray entries = code == null ? null : data["tales"][(string)code] as JsonArray;
			if (entries == null)
			{
				return null;
			}
			List<Dictionary<string, string>> tales = new List<Dictionary<string, string>>();
			foreach (JsonNode entry in entries)
			{
				tales.Add(new Dictionary<string, string>
				{
					{ "image", new Uri(new Uri(baseUrl), (string)entry["image"]).AbsoluteUri },
					{ "description", (string)entry["description"] },
					{ "linkAppStore", (string)entry["linkAppStore"] },
					{ "linkGooglePlay", (string)entry["linkGooglePlay"] }
				});
			}
			return JsonSerializer.Serialize(new Dictionary<string, object> { { "tales", tales } }, JsonOptions);
		}
	}
}
