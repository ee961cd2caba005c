// Components that move, place or size things: the spawner with its moving clones, the tweens
// started by an event, screen placement, and the physical sizing of legacy GUI.
using System;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test builds its scene in code with Scene and Build and steps once so the components
	/// start. It then advances time with Runtime.Run and compares positions with Near, within a
	/// tolerance where motion is sampled.
	/// </summary>
	public class PlacementComponentTests : ComponentTest
	{
		/// <summary>The world point at a screen corner: the camera shows 13.33 by 10 units.</summary>
		private const float Right = 512f * 10f / 768f;
		/// <summary>
		/// Right is half the view width: 512 pixels × 10 units / 768 pixels ≈ 6.667. Top is half
		/// the 10-unit height.
		/// </summary>
		private const float Top = 5f;

		[Fact]
		public void SpawnerClonesAtItsOwnerThatMoveAndGoAfterTheirTTL()
		{
			// The prefab is made by a factory that gives the clone a Uni2DSprite, so setColor has
			// a sprite to tint.
			GameObject spark = Prefab("tests/Spark", () =>
			{
				GameObject go = new GameObject("Spark");
				go.AddComponent<Uni2DSprite>();
				return go;
			});
			GameObject emitter = null;
			Scene(() =>
			{
				emitter = Build.Object("Emitter", null, 2, 1);
				SCSpawner spawner = emitter.AddComponent<SCSpawner>();
				spawner.instance = spark;
				spawner.UsesSCMoveScript = true;
				spawner.Trajectory = SCMove.TrajectoryType.Linear;
				spawner.TTL = 1f;
				// Speed 3 units a second at angle 90 sends each clone straight up from the
				// emitter.
				spawner.V = new[] { 3f };
				spawner.A = new[] { 90f };
				// The depth becomes each clone's z, checked below as (2, 1, −1).
				spawner.depth = -1f;
				spawner.setColor = true;
				spawner.colors = new[] { Color.red };
			});
			// A step before SpawnN lets the spawner's start code run.
			Runtime.Step();

			// SpawnN takes a count; the clones exist one step later.
			emitter.SendMessage("SpawnN", 3);
			Runtime.Step();
			SCMove[] moves = UnityEngine.Object.FindObjectsOfType<SCMove>();
			Assert.Equal(3, moves.Length);
			foreach (SCMove move in moves)
			{
				Assert.Equal("Spark(Clone)", move.name);
				Assert.Equal(new Vector3(2, 1, -1), move.transform.position);
				Assert.Equal(Color.red, move.GetComponent<Uni2DSprite>().VertexColor);
			}
			// Worked example: after 0.5 s at 3 units a second upward, y = 1 + 1.5 = 2.5, with x
			// and z unchanged.
			Runtime.Run(0.5f);
			foreach (SCMove move in moves)
			{
				Near(new Vector3(2, 2.5f, -1), move.transform.position, 0.15f);
			}
			// At 1.1 s the clones are past their TTL of 1 s and gone.
			Runtime.Run(0.6f);
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<SCMove>());

			// Spawn without a count makes one clone, so the emitter still works after its first
			// clones have expired.
			emitter.SendMessage("Spawn");
			Runtime.Step();
			Assert.Single(UnityEngine.Object.FindObjectsOfType<SCMove>());
			Assert.Empty(Runtime.Errors);
		}

		/// <summary>A spawner of leaves on a tree at (x, y), their moves set as a scene would.</summary>
		private static SCSpawner Tree(string name, float x, float y, GameObject leaf, SCMove.TrajectoryType trajectory)
		{
			SCSpawner spawner = Build.Object(name, null, x, y).AddComponent<SCSpawner>();
			spawner.instance = leaf;
			spawner.UsesSCMoveScript = true;
			spawner.Trajectory = trajectory;
			spawner.TTL = 2f;
			// Gravity, V and A shape the parabolic throw; R and W, in radians a second, shape the
			// circle. Both are set on every tree.
			spawner.Gravity = -2f;
			spawner.R = new[] { 1f };
			spawner.W = new[] { Mathf.PI };
			spawner.V = new[] { 2f };
			spawner.A = new[] { 0f };
			return spawner;
		}

		[Fact]
		public void SpawnerClonesFollowTheirTrajectory()
		{
			GameObject leaf = Prefab("tests/Leaf", () => new GameObject("Leaf"));
			SCSpawner thrower = null, wheel = null;
			Scene(() =>
			{
				thrower = Tree("Thrower", 0, 2, leaf, SCMove.TrajectoryType.Parabolic);
				wheel = Tree("Wheel", 0, -2, leaf, SCMove.TrajectoryType.Circular);
			});
			Runtime.Step();

			thrower.SendMessage("Spawn");
			wheel.SendMessage("Spawn");
			Runtime.Step();
			SCMove[] moves = UnityEngine.Object.FindObjectsOfType<SCMove>();
			// Clones are told apart by Trajectory, since FindObjectsOfType gives no order.
			Transform thrown = Array.Find(moves, m => m.Trajectory == SCMove.TrajectoryType.Parabolic).transform;
			Transform circling = Array.Find(moves, m => m.Trajectory == SCMove.TrajectoryType.Circular).transform;
			Runtime.Run(1f);
			// Thrown right at 2 units a second and pulled down at 2: after 1 s, 2 right and 1 down.
			Near(new Vector3(2, 1, 0), thrown.position, 0.15f);
			// Round a circle of radius 1 at half a turn a second: after 1 s, across it.
			Near(new Vector3(-2, -2, 0), circling.position, 0.15f);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void SimpleTweenMovesOnTheInitAnimMessageOnce()
		{
			GameObject cloud = null;
			Scene(() =>
			{
				cloud = Build.Box("Cloud", null, -3, 0);
				SLSimpleTween tween = cloud.AddComponent<SLSimpleTween>();
				tween.positionX = 2f;
				tween.positionY = 1f;
				tween.positionZ = 0f;
				tween.destroyObject = false;
			});
			Runtime.Step();

			// The tween starts on the Messenger's initAnim broadcast.
			Messenger.Broadcast("initAnim");
			Runtime.Run(0.3f);
			// At 0.3 s the cloud has left −3 but not yet reached 2.
			Assert.InRange(cloud.transform.position.x, -2.9f, 1.99f);
			Runtime.Run(0.8f);
			Assert.Equal(new Vector3(2, 1, 0), cloud.transform.position);

			// Moved by hand, then the event is sent again; the cloud stays put, so the tween runs
			// only once.
			cloud.transform.position = Vector3.zero;
			Messenger.Broadcast("initAnim");
			Runtime.Run(1.1f);
			Assert.Equal(Vector3.zero, cloud.transform.position);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void SimpleTweenDestroysItsObjectWhenDone()
		{
			GameObject cloud = null;
			// With no fields set, the tween ends by destroying its object, some time between 0.5
			// and 1.1 s after the event.
			Scene(() => cloud = Build.Box("Cloud", null, -3, 0).AddComponent<SLSimpleTween>().gameObject);
			Runtime.Step();

			Messenger.Broadcast("initAnim");
			Runtime.Run(0.5f);
			Assert.True(cloud != null);
			Runtime.Run(0.6f);
			// Unity's overloaded == makes a destroyed object compare equal to null.
			Assert.True(cloud == null);
		}

		/// <summary>
		/// Both fields are set by PathScene and read by the path tests.
		/// </summary>
		private EventDispatcher dispatcher;
		private GameObject bird;

		private SLSimpleTweenPath PathScene()
		{
			SLSimpleTweenPath tween = null;
			Scene(() =>
			{
				iTweenPath path = Build.Object("Path").AddComponent<iTweenPath>();
				path.pathName = "firstPath";
				// Three nodes form an arch, up to (2, 2) and back down to (4, 0).
				path.nodes.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(2, 2, 0), new Vector3(4, 0, 0) });
				this.dispatcher = Build.Object("Board").AddComponent<EventDispatcher>();
				this.bird = Build.Object("Bird");
				// The sprite starts at alpha 0.2; the fade test expects alpha 1 right after the
				// event.
				this.bird.AddComponent<Uni2DSprite>().VertexColor = new Color(1, 1, 1, 0.2f);
				this.bird.AddComponent<SCFade>();
				tween = this.bird.AddComponent<SLSimpleTweenPath>();
				// The tween listens for initTween on this dispatcher.
				tween.dispatcherObject = this.dispatcher;
			});
			return tween;
		}

		[Fact]
		public void SimpleTweenPathFollowsThePathThenFadesOutAndGoes()
		{
			SLSimpleTweenPath tween = PathScene();
			tween.hasFadeAlpha = true;
			tween.timeAlpha = 0.3f;
			// The fade starts 1 s in and lasts 0.3 s, so at 1.1 s alpha has dropped but the bird
			// is still there; by 1.5 s it is gone.
			tween.delayAlpha = 1f;
			Runtime.Step();

			this.dispatcher.dispatch("initTween");
			Uni2DSprite sprite = this.bird.GetComponent<Uni2DSprite>();
			Assert.Equal(1f, sprite.VertexColor.a);
			Runtime.Run(0.1f);
			// 0.1 s in, the bird is already on the arch's rise.
			Assert.True(this.bird.transform.position.y > 0.5f);
			Runtime.Run(1f);
			Near(new Vector3(4, 0, 0), this.bird.transform.position);
			Assert.True(sprite.VertexColor.a < 1f);
			Assert.True(this.bird != null);
			Runtime.Run(0.4f);
			Assert.True(this.bird == null);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void SimpleTweenPathResetsItsPositionWhenAsked()
		{
			SLSimpleTweenPath tween = PathScene();
			tween.destroyObject = false;
			// With resetPosition and no destroy, the bird returns to (−1, 0, 0) when the path
			// ends.
			tween.resetPosition = true;
			this.bird.transform.position = new Vector3(-1, 0, 0);
			Runtime.Step();

			this.dispatcher.dispatch("initTween");
			Runtime.Run(0.5f);
			Assert.True(this.bird.transform.position.x > 1f);
			Runtime.Run(0.6f);
			Assert.True(this.bird != null);
			Assert.Equal(new Vector3(-1, 0, 0), this.bird.transform.position);

			// Without a fade there is no fade listener to remove; the event no longer starts the path.
			tween.RemoveListeners();
			this.dispatcher.dispatch("initTween");
			Runtime.Run(0.5f);
			Assert.Equal(new Vector3(-1, 0, 0), this.bird.transform.position);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void PlaceAlignPutsItsObjectAtTheCornerOrEdge()
		{
			Scene(() =>
			{
				GameObject board = Build.Object("Board");
				foreach (TypeAlign align in Enum.GetValues(typeof(TypeAlign)))
				{
					// One 2 by 1 box per TypeAlign value, named after it, so each can be found
					// below.
					PlaceAlign place = Build.Box(align.ToString(), board, 0, 0, 2, 1).AddComponent<PlaceAlign>();
					Build.Set(place, "align", align);
					// The private fields are set through Build.Set: an offset of +0.5 in x and
					// −0.25 in y.
					Build.Set(place, "relativePosX", 0.5f);
					Build.Set(place, "relativePosY", -0.25f);
				}
			});
			Runtime.Step();

			// Half the box (1 by 0.5) inside the screen, then the relative offset.
			Near(new Vector3(-Right + 1.5f, Top - 0.75f, 0), GameObject.Find("TopLeft").transform.position);
			// TopLeft above: x = −6.667 + 1 + 0.5, y = 5 − 0.5 − 0.25 = 4.25. The middle row keeps
			// y at 0 − 0.25.
			Near(new Vector3(-Right + 1.5f, -0.25f, 0), GameObject.Find("MiddleLeft").transform.position);
			Near(new Vector3(-Right + 1.5f, -Top + 0.25f, 0), GameObject.Find("BottomLeft").transform.position);
			// On the right the half-width is taken off before the offset is added: 6.667 − 1 +
			// 0.5. The bottom row gives −5 + 0.5 − 0.25.
			Near(new Vector3(Right - 0.5f, Top - 0.75f, 0), GameObject.Find("TopRight").transform.position);
			Near(new Vector3(Right - 0.5f, -0.25f, 0), GameObject.Find("MiddleRight").transform.position);
			Near(new Vector3(Right - 0.5f, -Top + 0.25f, 0), GameObject.Find("BottomRight").transform.position);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void ButtonChallengePositionPinsItsGroupToTheTopRight()
		{
			GameObject button = null, frame = null, avatar = null, balloon = null;
			Scene(() =>
			{
				GameObject camera = Build.Object("Main Camera", null, 0, 0, -10);
				// The camera is tagged MainCamera and placed at z −10, in front of the scene.
				camera.tag = "MainCamera";
				camera.AddComponent<Camera>();
				frame = Build.Object("ChallengeFrame", null, 0, 0, -1);
				avatar = Build.Object("CustomAvatar", null, 0, 0, -2);
				balloon = Build.Object("BalloonMessage", null, 0, 0, -3);
				button = Build.Box("ButtonChallenge", null, 0, 0, 1, 0.5f);
				SLButtonChallengePosition position = button.AddComponent<SLButtonChallengePosition>();
				position.xOffset = 1f;
				position.yOffset = 0.75f;
				position.challengeFrame = frame;
				position.customAvatar = avatar;
				position.balloonMessage = balloon;
			});
			Runtime.Step();

			// The offsets are measured in from the top-right corner.
			Near(new Vector3(Right - 1f, Top - 0.75f, 0), button.transform.position);
			// The frame and avatar take the button's x and y but keep their own z.
			Near(new Vector3(Right - 1f, Top - 0.75f, -1), frame.transform.position);
			Near(new Vector3(Right - 1f, Top - 0.75f, -2), avatar.transform.position);
			// The balloon ends 2 units left of the button and 0.25 lower.
			Near(new Vector3(Right - 3f, Top - 1f, -3), balloon.transform.position);
		}

		[Fact]
		public void ScaleGUIAndAspectRatioKeepTheIpad2PhysicalSize()
		{
			GUITexture banner = null;
			GUIText caption = null;
			Scene(() =>
			{
				banner = Build.Gui("Banner", null, 0, 0, 0, 0);
				// The 200 by 100 texture sets a 2:1 ratio for the scaled inset.
				banner.texture = new Texture2D(200, 100);
				SLScaleGUI scale = banner.gameObject.AddComponent<SLScaleGUI>();
				scale.heightInCmIpad2 = 2f;
				scale.xOffsetInCmIpad2 = 1f;
				scale.yOffsetInCmIpad2 = 0.5f;
				caption = Build.Object("Caption").AddComponent<GUIText>();
				caption.gameObject.AddComponent<SLScaleGUI>().heightInCmIpad2 = 1f;
			});

			// The screen is as tall as an iPad 2's (768 px at 132 dpi), so a centimetre is
			// 132 / 2.54 pixels.
			float cm = 132f / 2.54f;
			Rect inset = banner.pixelInset;
			Near(1f * cm, inset.x, 0.1f);
			Near(0.5f * cm, inset.y, 0.1f);
			// A height of 2 cm with the texture's 2:1 ratio gives a width of 4 cm.
			Near(4f * cm, inset.width, 0.1f);
			Near(2f * cm, inset.height, 0.1f);
			// One centimetre is about 51.97 pixels, so the font size comes out at 52.
			Assert.Equal(52, caption.fontSize);
			Near(0f, caption.pixelOffset.x, 0.001f);

			// getRect centres the texture's raw size and then adds the offsets: x = 512 − 200/2 +
			// 1 cm ≈ 412 + 51.97 = 463.97.
			Rect centred = SLAspectRatio.getRect(200, 100, 1f, 0.5f, 2f);
			Near(512 - 100 + 1f * cm, centred.x, 0.1f);
			Near(384 - 50 + 0.5f * cm, centred.y, 0.1f);
			Near(4f * cm, centred.width, 0.1f);
			Near(2f * cm, centred.height, 0.1f);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void PlaceAlignKeepsItsScreenPlaceWhenItsParentMoves()
		{
			TouchAvatarManager avatars = null;
			GameObject badge = null;
			Scene(() =>
			{
				// The parent sits at (1, 1), so the badge's aligned place must not follow the
				// parent's position.
				avatars = Build.Object("Avatars", null, 1, 1).AddComponent<TouchAvatarManager>();
				badge = Build.Box("Badge", avatars.gameObject, 0, 0, 2, 1);
				Build.Set(badge.AddComponent<PlaceAlign>(), "align", TypeAlign.TopLeft);
			});
			Runtime.Step();
			// With no relative offsets, TopLeft is just half the box in from the corner: −6.667 +
			// 1 and 5 − 0.5.
			Vector3 place = new Vector3(-Right + 1f, Top - 0.5f, 0);
			Near(place, badge.transform.position);

			// SetPosition moves the parent; the badge keeps its screen place.
			avatars.SetPosition(new Vector3(3, -1, 0));
			Near(place, badge.transform.position);
			// Two moves in a row still leave the badge where it was.
			avatars.SetPosition(new Vector3(3, 2, 0));
			avatars.SetPosition(new Vector3(-2, 2, 0));
			Near(place, badge.transform.position);
			Assert.Empty(Runtime.Errors);
		}
	}
}
