// Stand-in for UnityEngine.WWW (legacy web request): a real HTTP GET with HttpClient, started
// when the object is made. A coroutine that yields it goes on at the first frame after the one
// it was made in; that frame waits for the reply, so runs repeat frame for frame.
// The proxy comes from the environment (HTTP_PROXY, or http_proxy), read when the request starts.
// error is null on success, else the failure's message or "<code> <reason>" for a non-2xx reply.
// texture is a blank Texture2D when bytes came: pixels are not decoded, but a PNG or JPEG gives
// its width and height from its header; other bytes give 8x8 (Unity's "?" image is that size).
// Dispose drops the reply's bytes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

		private readonly Task request;
		private readonly int startFrame;
		private byte[] body;
		private string failure;

		public WWW(string url)
		{
			this.startFrame = Time.frameCount;
			this.request = this.Fetch(Client(), url);
		}

		public bool isDone
		{
			get { return Time.frameCount > this.startFrame && this.request.IsCompleted; }
		}

		public override bool keepWaiting
		{
			get
			{
				if (Time.frameCount <= this.startFrame)
				{
					return true;
				}
				this.request.Wait();
				return false;
			}
		}

		public string error
		{
			get { return this.request.IsCompleted ? this.failure : null; }
		}

		public byte[] bytes
		{
			get { return this.request.IsCompleted && this.body != null ? this.body : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(this.bytes); }
		}

		/// <summary>Old name of text.</summary>
		public string data
		{
			get { return this.text; }
		}

		public Texture2D texture
		{
			get
			{
				byte[] b = this.bytes;
				if (b.Length == 0)
				{
					return null;
				}
				int width = 8, height = 8;
				if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				{
					width = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
					height = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				}
				else if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
				{
					// JPEG: walk the segments to the frame header (SOF0..SOF15 but DHT, JPG, DAC).
					int i = 2;
					while (i + 9 < b.Length && b[i] == 0xFF)
					{
						byte marker = b[i + 1];
						if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
						{
							height = (b[i + 5] << 8) | b[i + 6];
							width = (b[i + 7] << 8) | b[i + 8];
							break;
						}
						i += 2 + ((b[i + 2] << 8) | b[i + 3]);
					}
				}
				return new Texture2D(width, height);
			}
		}

		public void Dispose()
		{
			this.body = null;
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		private async Task Fetch(HttpClient client, string address)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false))
				{
					this.body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
					{
						this.failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				this.failure = e.Message;
			}
		}

		private static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy") ?? "";
			lock (clients)
			{
				HttpClient client;
				if (!clients.TryGetValue(proxy, out client))
				{
					HttpClientHandler handler = new HttpClientHandler();
					if (proxy != "")
					{
						handler.Proxy = new WebProxy(proxy);
						handler.UseProxy = true;
					}
					client = new HttpClient(handler);
					clients[proxy] = client;
				}
				return client;
			}
		}
	}
}
