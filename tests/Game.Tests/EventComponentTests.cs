// Components that tell their listeners what happened (EventDispatcher events): the OnGUI button,
// the canvas fade, the end of a sound, the timer and the URL loader.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test builds a scene, hooks listeners with Listen, advances simulated time with
	/// Runtime.Run and then checks the heard list; xUnit makes a new instance for each test, so the
	/// list starts empty every time.
	/// </summary>
	public class EventComponentTests : ComponentTest
	{
		/// <summary>Every event heard, as "name" or "name: data".</summary>
		private readonly List<string> heard = new List<string>();

		/// <summary>
		/// Adds one handler per event name: with no data it records just the name, otherwise "name:
		/// data", so a "click" carrying "hello" is recorded as "click: hello".
		/// </summary>
		private void Listen(EventDispatcher dispatcher, params string[] names)
		{
			foreach (string name in names)
			{
				string type = name;
				dispatcher.addEventListener(type, new DataEventHandlerFunction(e => this.heard.Add(e.data == null ? type : type + ": " + e.data)));
			}
		}

		[Fact]
		public void ButtonDispatcherDispatchesClickWhenItsButtonIsReleased()
		{
			ButtonDispatcher button = null, centred = null;
			Scene(() =>
			{
				// A button in the top-left corner of the screen and one low in the middle.
				GUITexture texture = Build.Gui("ButtonBack", null, 0, 1);
				// Anchored at viewport (0,1), this inset hangs a 120x60 rectangle down from the
				// top-left corner of the screen.
				texture.pixelInset = new Rect(0, -60, 120, 60);
				button = texture.gameObject.AddComponent<ButtonDispatcher>();
				texture = Build.Gui("ButtonNext", null, 0.5f, 0.25f);
				// The negative half-width and half-height centre the 120x60 rectangle on its
				// anchor point.
				texture.pixelInset = new Rect(-60, -30, 120, 60);
				centred = texture.gameObject.AddComponent<ButtonDispatcher>();
			});
			// Only the first button is heard at this point; the second is hooked up just before it
			// is clicked.
			Listen(button, "click");

			Runtime.Run(0.5f);
			// Half a second with no input must not produce a click.
			Assert.Empty(this.heard);
			Driver.Click("ButtonBack");
			Assert.Equal(new[] { "click: hello" }, this.heard);
			Listen(centred, "click");
			Driver.Click("ButtonNext");
			// Each button sends its own click with the same data.
			Assert.Equal(new[] { "click: hello", "click: hello" }, this.heard);
		}

		[Fact]
		public void FadeCanvasFadesInAndOutAndTellsWhenDone()
		{
			CanvasGroup group = null;
			FadeCanvas canvas = null;
			Scene(() =>
			{
				GameObject go = Build.Object("DataCanvas");
				group = go.AddComponent<CanvasGroup>();
				// The group starts transparent, so the first Show fades from 0 to 1.
				group.alpha = 0f;
				canvas = go.AddComponent<FadeCanvas>();
			});
			Listen(canvas, FadeCanvas.CANVAS_FADE_IN, FadeCanvas.CANVAS_FADE_OUT);
			Assert.False(group.blocksRaycasts);

			canvas.Show(0.5f);
			// Show turns raycast blocking on at once, before the fade has finished.
			Assert.True(group.blocksRaycasts);
			Runtime.Run(0.25f);
			// A quarter of the way into a half-second fade, alpha should be near one half; the
			// tolerance allows for frame steps.
			Near(0.5f, canvas.getAlpha(), 0.07f);
			Runtime.Run(0.4f);
			// After 0.65 s in all, the 0.5 s fade is over and alpha is exactly 1.
			Assert.Equal(1f, group.alpha);
			Assert.Equal(new[] { "canvasFadeIn" }, this.heard);

			canvas.Hide(0.3f);
			// Hide turns raycast blocking off at once, not at the end of the fade.
			Assert.False(group.blocksRaycasts);
			Runtime.Run(0.4f);
			Assert.Equal(0f, group.alpha);
			Assert.Equal(new[] { "canvasFadeIn", "canvasFadeOut" }, this.heard);

			// A fade started half way through the other one replaces it.
			this.heard.Clear();
			canvas.Show(0.5f);
			Runtime.Run(0.2f);
			canvas.Hide(0.3f);
			Runtime.Run(1f);
			Assert.Equal(0f, group.alpha);
			// The Show that was cut off sends no fade-in event; only the Hide that replaced it
			// reports.
			Assert.Equal(new[] { "canvasFadeOut" }, this.heard);
			canvas.Show(0.5f);
			// This Show finishes and reports; the Hide that follows is cut off after 0.1 s by
			// another Show, which gives a second fade-in and no fade-out.
			Runtime.Run(0.6f);
			canvas.Hide(0.3f);
			Runtime.Run(0.1f);
			canvas.Show(0.5f);
			Runtime.Run(1f);
			Assert.Equal(1f, group.alpha);
			Assert.Equal(new[] { "canvasFadeOut", "canvasFadeIn", "canvasFadeIn" }, this.heard);
		}

		[Fact]
		public void AudioCompletedTellsWhenItsClipHasPlayed()
		{
			AudioCompleted steps = null;
			Scene(() => steps = Build.Object("Avatar").AddComponent<AudioCompleted>());
			Listen(steps, AudioCompleted.COMPLETED);

			steps.Play(AudioClip.Create("footsteps", 1f));
			Assert.True(Printed("sound: footsteps"));
			Runtime.Run(0.5f);
			Assert.Empty(this.heard);
			// The 1 s clip ends between 0.5 s and 1.5 s and is reported once.
			Runtime.Run(1f);
			Assert.Equal(new[] { "completed" }, this.heard);
		}

		[Fact]
		public void TimerCountsDownEachSecondAndFinishes()
		{
			Timer timer = null;
			GameObject label = Prefab("tests/TimeLabel", () =>
			{
				TextMesh text = Build.Text("TimeLabel");
				text.gameObject.AddComponent<SCFade>();
				return text.gameObject;
			});
			Scene(() =>
			{
				timer = Build.Object("Timer").AddComponent<Timer>();
				// Sets the timer's textMesh field by name to the prefab's TextMesh.
				Build.Set(timer, "textMesh", label.GetComponent<TextMesh>());
			});
			Listen(timer, Timer.ELAPSED_TIME, Timer.FINISHED_TIME);
			TextMesh shown = GameObject.Find("TimeLabel(Clone)").GetComponent<TextMesh>();

			timer.SetProperties(3f, "Time");
			timer.StartTime();
			// The label shows the starting value at once, as its text plus the seconds in two
			// digits: 3 gives "Time 03".
			Assert.Equal("Time 03", shown.text);
			Runtime.Run(0.9f);
			Assert.Empty(this.heard);
			Runtime.Run(1f);
			// The first tick, at about one second, reports the full 3.
			Assert.Equal(new[] { "elapsedTime: 3" }, this.heard);
			Runtime.Run(1f);
			Assert.Equal("Time 02", shown.text);
			Runtime.Run(2.5f);
			// After 5.4 s in all, the ticks have reported 3, 2, 1 and 0, and the finish follows
			// the zero tick.
			Assert.Equal(new[] { "elapsedTime: 3", "elapsedTime: 2", "elapsedTime: 1", "elapsedTime: 0", "finishedTime" }, this.heard);
			Assert.Equal("Time 00", shown.text);
			Runtime.Run(2f);
			// Once finished, two more seconds add no events.
			Assert.Equal(5, this.heard.Count);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void LoadURLDispatchesTheDataLoadedOrTheError()
		{
			// Both spellings are saved so the finally block can put them back.
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
			string proxyLower = Environment.GetEnvironmentVariable("http_proxy");
			// The loopback server is reached directly, not through a proxy the machine may name.
			Environment.SetEnvironmentVariable("HTTP_PROXY", null);
			Environment.SetEnvironmentVariable("http_proxy", null);
			// Binding to port 0 lets the system choose a free loopback port, which is read and
			// released for HttpListener to take.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// Answers each request with the same JSON body: status 200 for /catalog.json and 404
			// for any other path.
			Task.Run(() =>
			{
				while (server.IsListening)
				{
					HttpListenerContext context;
					// GetContext throws once the server is closed, and that ends the loop.
					try { context = server.GetContext(); }
					catch (Exception) { return; }
					byte[] body = Encoding.UTF8.GetBytes("{\"tales\":[]}");
					context.Response.StatusCode = context.Request.Url.AbsolutePath == "/catalog.json" ? 200 : 404;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			});
			try
			{
				LoadURL loader = null;
				Scene(() => loader = Build.Object("Gallery").AddComponent<LoadURL>());
				Listen(loader, LoadURL.DATA_LOADED, LoadURL.LOAD_ERROR);

				loader.Init("http://127.0.0.1:" + port + "/catalog.json");
				Runtime.Run(0.2f);
				Assert.Equal(new[] { "dataLoaded: {\"tales\":[]}" }, this.heard);

				loader.Init("http://127.0.0.1:" + port + "/missing.json");
				Runtime.Run(0.2f);
				// A 404 gives loadError with no data, even though a body was sent.
				Assert.Equal(new[] { "dataLoaded: {\"tales\":[]}", "loadError" }, this.heard);
				Assert.Empty(Runtime.Errors);
			}
			finally
			{
				// Closing the server ends the request loop; the proxy variables are restored even
				// when an assertion fails.
				server.Close();
				Environment.SetEnvironmentVariable("HTTP_PROXY", proxy);
				Environment.SetEnvironmentVariable("http_proxy", proxyLower);
			}
		}

		/// <summary>A timer stopped before its first tick stays still; destroyed, it takes its label along.</summary>
		[Fact]
		public void ATimerKilledAtOnceStaysStillAndGoesWithItsLabel()
		{
			Timer timer = null;
			GameObject label = Prefab("tests/TimeLabel", () => Build.Text("TimeLabel").gameObject);
			Scene(() =>
			{
				timer = Build.Object("Timer").AddComponent<Timer>();
				Build.Set(timer, "textMesh", label.GetComponent<TextMesh>());
			});
			Listen(timer, Timer.ELAPSED_TIME, Timer.FINISHED_TIME);

			timer.SetProperties(3f, "Time");
			timer.StartTime();
			Runtime.Run(0.5f);
			// Killed at 0.5 s, before the first one-second tick, so five more seconds bring no
			// events.
			timer.Kill();
			Runtime.Run(5f);
			Assert.Empty(this.heard);

			UnityEngine.Object.Destroy(timer.gameObject);
			// Destroy only takes effect after the frame, so one short run is needed before the
			// label's absence is checked.
			Runtime.Run(0.1f);
			Assert.Null(GameObject.Find("TimeLabel(Clone)"));
			Assert.Empty(Runtime.Errors);
		}
	}
}
