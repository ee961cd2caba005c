// Components that scenes carry, each set up on an object built for it as a scene would and driven
// through its own public call or message. This file: the shared setup, and what components show
// (colours, alpha, visibility, sprite frames, particles, editor gizmos).
using System;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Base for the component tests: xUnit builds a new instance for every test, so this
	/// constructor runs before each one and every test starts from Runtime.Reset and an emptied
	/// Messenger.
	/// </summary>
	public abstract class ComponentTest : GameTest
	{
		protected ComponentTest()
		{
			Runtime.Reset();
			// The original Messenger's helper forgets the listeners when a scene loads.
			Messenger.Cleanup();
		}

		/// <summary>Builds objects as a scene file loads: all made first, then woken together.</summary>
		protected static void Scene(Action build)
		{
			// The tests read the objects that build assigns right after Scene returns, so they
			// rely on LoadScene running build before it returns.
			Runtime.RegisterScene("ComponentScene", build);
			Runtime.LoadScene("ComponentScene");
		}

		/// <summary>A prefab asset (kept out of the scene), as a serialized field would hold it.</summary>
		protected static GameObject Prefab(string path, Func<GameObject> build)
		{
			// Resources.Load then finds what was registered here, so the same path must go to both
			// calls.
			Runtime.RegisterPrefab(path, build);
			return Resources.Load<GameObject>(path);
		}

		/// <summary>
		/// Passes when the absolute difference is at most tolerance: expected 0.5 and actual 0.54
		/// pass with tolerance 0.07 but fail with the default 0.01.
		/// </summary>
		protected static void Near(float expected, float actual, float tolerance = 0.01f)
		{
			Assert.True(Math.Abs(expected - actual) <= tolerance, "expected " + expected + " but was " + actual);
		}

		/// <summary>
		/// Uses the straight-line distance, so tolerance bounds the whole offset, not each axis:
		/// (0.008, 0.008, 0) against zero is about 0.0113 away and fails the default 0.01.
		/// </summary>
		protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
		{
			Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + " but was " + actual);
		}
	}

	public class ComponentTests : ComponentTest
	{
		[Fact]
		public void TransitionColorGoesToTheSecondColourAndBack()
		{
			TextMesh word = null;
			TransitionColor transition = null;
			Scene(() =>
			{
				word = Build.Text("Word", null, 0, 0, "cat");
				transition = word.gameObject.AddComponent<TransitionColor>();
				Build.Set(transition, "secondColor", Color.red);
			});

			// TextMesh starts white, so halfway through 0.5 s (at 0.25 s) green is near 0.5 on its
			// way from 1 to 0; after 0.55 s in all the colour is exactly red.
			transition.StartTransition(0.5f);
			Runtime.Run(0.25f);
			Assert.InRange(word.color.g, 0.3f, 0.7f);
			Runtime.Run(0.3f);
			Assert.Equal(Color.red, word.color);

			transition.ResetTransition(0.5f);
			Runtime.Run(0.6f);
			Assert.Equal(Color.white, word.color);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ShowChildrenFlipsItsDirectChildren()
		{
			ShowChildren menu = null;
			GameObject first = null, second = null, nested = null;
			Scene(() =>
			{
				GameObject parent = Build.Box("Menu", null, 0, 0, 4, 4);
				menu = parent.AddComponent<ShowChildren>();
				first = Build.Box("First", parent, -1, 0);
				second = Build.Box("Second", parent, 1, 0);
				nested = Build.Box("Nested", first, 0, 1);
			});

			// Flip toggles only direct children: First and Second lose renderer and collider,
			// while Nested (a grandchild) and Menu itself keep theirs.
			menu.Flip();
			Assert.False(first.GetComponent<Renderer>().enabled);
			Assert.False(second.GetComponent<Collider>().enabled);
			Assert.True(nested.GetComponent<Renderer>().enabled);
			Assert.True(menu.GetComponent<Renderer>().enabled);

			menu.Flip();
			Assert.True(first.GetComponent<Renderer>().enabled);
			Assert.True(second.GetComponent<Collider>().enabled);
			menu.Hide();
			Assert.False(second.GetComponent<Renderer>().enabled);
			menu.Show();
			Assert.True(second.GetComponent<Renderer>().enabled);
		}

		/// <summary>A text with a collider and an SCFade, as VisibilityItems' fading items are.</summary>
		private static TextMesh FadingText(string name, GameObject parent = null)
		{
			TextMesh text = Build.Text(name, parent, 0, 0, name);
			// The collider is what the visibility calls switch along with the renderer, so each
			// fading item needs one.
			text.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0);
			text.gameObject.AddComponent<SCFade>();
			return text;
		}

		[Fact]
		public void VisibilityItemsHidesAndShowsWithoutFades()
		{
			GameObject panel = null, button = null, label = null;
			Scene(() =>
			{
				panel = Build.Box("Panel", null, 0, 0, 6, 4);
				button = Build.Box("Button", panel, 0, -1);
				label = Build.Text("Label", panel, 0, 1, "Hello").gameObject;
			});

			// HideItems hides the panel's own renderer but leaves its collider on; its children
			// lose both.
			VisibilityItems.HideItems(panel);
			Assert.False(panel.GetComponent<Renderer>().enabled);
			Assert.True(panel.GetComponent<Collider>().enabled);
			Assert.False(button.GetComponent<Renderer>().enabled);
			Assert.False(button.GetComponent<Collider>().enabled);
			Assert.False(label.GetComponent<Renderer>().enabled);

			// With false the panel itself stays hidden while its children come back.
			VisibilityItems.ShowItems(panel, false);
			Assert.False(panel.GetComponent<Renderer>().enabled);
			Assert.True(button.GetComponent<Renderer>().enabled);
			Assert.True(button.GetComponent<Collider>().enabled);
			Assert.True(label.GetComponent<Renderer>().enabled);
		}

		[Fact]
		public void VisibilityItemsFadesOneItemOutAndIn()
		{
			TextMesh item = null;
			Scene(() => item = FadingText("Item"));

			// Fading out over 0.3 s puts alpha near 0.5 at 0.15 s with the collider still on; by
			// 0.35 s alpha is 0 and renderer and collider are off.
			VisibilityItems.HideFade(item.gameObject, 0.3f);
			Runtime.Run(0.15f);
			Near(0.5f, item.color.a, 0.07f);
			Assert.True(item.GetComponent<Collider>().enabled);
			Runtime.Run(0.2f);
			Assert.Equal(0f, item.color.a);
			Assert.False(item.GetComponent<Renderer>().enabled);
			Assert.False(item.GetComponent<Collider>().enabled);

			// Renderer and collider come back at once, but alpha stays 0 through the 0.5 s wait
			// (checked at 0.4 s) and reaches 1 by 0.9 s, past 0.5 + 0.3 = 0.8 s.
			VisibilityItems.ShowFade(item.gameObject, 0.3f, 0.5f);
			Assert.True(item.GetComponent<Renderer>().enabled);
			Assert.True(item.GetComponent<Collider>().enabled);
			Runtime.Run(0.4f);
			Assert.Equal(0f, item.color.a);
			Runtime.Run(0.5f);
			Assert.Equal(1f, item.color.a);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void VisibilityItemsFadesSeveralItemsAndAHierarchy()
		{
			TextMesh a = null, b = null, root = null, child = null, grandchild = null;
			Scene(() =>
			{
				a = FadingText("A");
				b = FadingText("B");
				root = FadingText("Root");
				child = FadingText("Child", root.gameObject);
				grandchild = FadingText("Grandchild", child.gameObject);
			});

			VisibilityItems.HideItemsFade(new[] { a.gameObject, b.gameObject }, 0.2f);
			// The true flag takes the root along with its descendants; in the ShowAllFade call
			// below, false leaves Root at alpha 0 while Child and Grandchild return.
			VisibilityItems.HideAllFade(root.gameObject, true, 0.2f);
			Runtime.Run(0.3f);
			foreach (TextMesh t in new[] { a, b, root, child, grandchild })
			{
				Assert.Equal(0f, t.color.a);
				Assert.False(t.GetComponent<Renderer>().enabled);
			}

			VisibilityItems.ShowItemsFade(new[] { a.gameObject, b.gameObject }, 0.2f);
			VisibilityItems.ShowAllFade(root.gameObject, false, 0.2f);
			Runtime.Run(0.3f);
			foreach (TextMesh t in new[] { a, b, child, grandchild })
			{
				Assert.Equal(1f, t.color.a);
				Assert.True(t.GetComponent<Collider>().enabled);
			}
			Assert.Equal(0f, root.color.a);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void SpriteAnimatorStepsTheUni2DFrames()
		{
			SCSpriteAnimator animator = null;
			Uni2DSpriteAnimation frames = null;
			Scene(() =>
			{
				GameObject go = Build.Object("Flag");
				frames = new Uni2DSpriteAnimation(4);
				go.AddComponent<Uni2DSprite>().spriteAnimation = frames;
				animator = go.AddComponent<SCSpriteAnimator>();
			});
			// One frame is stepped before the first call, and one after each call, because the
			// frame index only changes on the step that follows it.
			Runtime.Step();

			// Previous from frame 0 wraps to the last of the 4 frames (3), and Next from 3 wraps
			// back to 0.
			animator.Previous();
			Assert.Equal(0, frames.FrameIndex);
			Runtime.Step();
			Assert.Equal(3, frames.FrameIndex);
			animator.Next();
			Runtime.Step();
			Assert.Equal(0, frames.FrameIndex);
			animator.Next();
			Runtime.Step();
			Assert.Equal(1, frames.FrameIndex);
			animator.Reset();
			Runtime.Step();
			Assert.Equal(0, frames.FrameIndex);
			// Twenty random picks check that every draw stays within the 4 frames, 0 to 3.
			for (int i = 0; i < 20; i++)
			{
				animator.Rand();
				Runtime.Step();
				Assert.InRange(frames.FrameIndex, 0, 3);
			}
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ParticlesPlayStopAndClearByMessage()
		{
			GameObject sparkles = null;
			Scene(() =>
			{
				sparkles = Build.Object("Sparkles");
				sparkles.AddComponent<ParticleSystem>();
				sparkles.AddComponent<SLParticles>();
			});
			Runtime.Step();
			ParticleSystem particles = sparkles.GetComponent<ParticleSystem>();

			// The ParticleSystem here emits 10 a second from Play, so 1 s gives 10; the range 9 to
			// 11 allows one birth either side at the edge of the second.
			sparkles.SendMessage("playParticles");
			Runtime.Run(1f);
			Assert.True(particles.isPlaying);
			Assert.InRange(particles.particleCount, 9, 11);

			// Each particle lives 5 s, so none of those counted die in the next second and none
			// are born once stopped: the count holds.
			sparkles.SendMessage("stopParticles");
			int alive = particles.particleCount;
			Runtime.Run(1f);
			Assert.False(particles.isPlaying);
			Assert.Equal(alive, particles.particleCount);

			// Clear drops every live particle at once, whether or not the system plays.
			sparkles.SendMessage("clearParticles");
			Assert.Equal(0, particles.particleCount);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void InputFieldFadeFadesTheFieldOut()
		{
			InputField field = null;
			InputFieldFade fade = null;
			Scene(() =>
			{
				GameObject go = Build.Object("NameInput");
				field = go.AddComponent<InputField>();
				fade = go.AddComponent<InputFieldFade>();
			});
			Runtime.Step();

			// Over 1 s both tints lose half their alpha by 0.5 s and all of it by 1.1 s, while red
			// stays 1: only alpha changes.
			fade.StartFadeOut(1f);
			Runtime.Run(0.5f);
			Near(0.5f, field.colors.normalColor.a, 0.05f);
			Near(0.5f, field.colors.highlightedColor.a, 0.05f);
			Runtime.Run(0.6f);
			Assert.Equal(0f, field.colors.normalColor.a);
			Assert.Equal(0f, field.colors.highlightedColor.a);
			Assert.Equal(1f, field.colors.normalColor.r);
		}

		[Fact]
		public void NodeEditorAndOutlineInEditorDrawTheirGizmos()
		{
			GameObject node = null, area = null, panel = null;
			Scene(() =>
			{
				// NodeEditor draws a sphere of radius 0.5 at the node's position (1, 2) in its
				// chosen colour.
				node = Build.Object("Node", null, 1, 2);
				Build.Set(node.AddComponent<NodeEditor>(), "currentColor", SelectColor.cyan);
				area = Build.Object("Area", null, 1, 1);
				area.transform.localScale = new Vector3(2, 2, 1);
				// The outline points are local: each is scaled by 2 and moved by (1, 1), so (0,0),
				// (1,0), (0,1) become (1,1), (3,1), (1,3), joined in order and closed back to the
				// first.
				area.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1) };
				Build.Set(area.AddComponent<OutlineInEditor>(), "currentColor", SelectColor.yellow);
				panel = Build.Box("Panel", null, -2, 0, 3, 1);
				// With no colour set, this outline is expected as a magenta wire cube of the box's
				// 3 x 1 size at (-2, 0).
				panel.AddComponent<OutlineInEditor>();
			});
			// Drawn is static and keeps every shape, so anything drawn earlier would shift the
			// indices read below.
			Gizmos.Drawn.Clear();

			// The editor sends OnDrawGizmos to each script when it draws the scene view.
			node.SendMessage("OnDrawGizmos");
			// Shapes land in Drawn in call order: the node's sphere, then the area's three lines,
			// then the panel's cube, five in all.
			area.SendMessage("OnDrawGizmos");
			panel.SendMessage("OnDrawGizmos");

			Assert.Equal(5, Gizmos.Drawn.Count);
			Gizmos.Shape sphere = Gizmos.Drawn[0];
			Assert.Equal("sphere", sphere.kind);
			Assert.Equal(new Vector3(1, 2, 0), sphere.a);
			Assert.Equal(0.5f, sphere.radius);
			Assert.Equal(Color.cyan, sphere.color);
			Vector3[] corners = { new Vector3(1, 1, 0), new Vector3(3, 1, 0), new Vector3(1, 3, 0) };
			for (int i = 0; i < 3; i++)
			{
				Gizmos.Shape line = Gizmos.Drawn[1 + i];
				Assert.Equal("line", line.kind);
				Assert.Equal(corners[i], line.a);
				Assert.Equal(corners[(i + 1) % 3], line.b);
				Assert.Equal(Color.yellow, line.color);
			}
			Gizmos.Shape box = Gizmos.Drawn[4];
			Assert.Equal("wirecube", box.kind);
			Assert.Equal(new Vector3(-2, 0, 0), box.a);
			Assert.Equal(new Vector3(3, 1, 0), box.b);
			Assert.Equal(Color.magenta, box.color);
			Assert.Empty(Runtime.Errors);
		}
	}
}
