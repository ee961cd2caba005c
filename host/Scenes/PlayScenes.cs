// The board game scene ("PlayScreen"): PlayScreen (which adds PlayModel) with the ecosystem, the
// nine question engines and their templates, the progress, message, confirmation and accessory
// popups, the timer, one avatar per avatar id (PlayScreen shows the players'), five platforms and
// halos, the wheel and its hint; and the prefabs the game instantiates and reads: the accessories,
// the birds and the backgrounds of the gap questions.
// Layout in world units (camera x -6.67..6.67, y -5..5): the wheel at the top centre with its hint
// to the right, the avatars on a row at y -3.3 (PositionsAvatars), the back button at the top
// left; the popups wait off screen above (y 12 to 20) until their scripts move them in; the
// accessory popup is uGUI over the top of the screen.
// Question parts (popups, targets, images) are drawn from their top-left corner, as the engines'
// layout reckons (x to the right, y down); avatars, platforms and halos from their centre.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		private const string PlayParts = "host/PlayScreen/";

		/// <summary>The avatar ids of ConfigTrivial (setup offers 1 to 8).</summary>
		private const int PlayAvatars = 14;

		/// <summary>An x right of the camera (which ends at 6.67): where the picture templates wait.</summary>
		private const float OffCamera = 20f;

		/// <summary>Accessories: type and place on the avatar (local), numbered from 1.</summary>
		private static readonly string[] PlayAccessoryTypes = { "head", "head", "eyes", "eyes", "hands", "hands", "feet", "feet" };
		private static readonly float[] PlayAccessoryY = { 1.2f, 1.2f, 0.4f, 0.4f, -0.3f, -0.3f, -1f, -1f };

		/// <summary>The ecosystems that have birds (EcosystemManager's ids but sea 7 and library 8).</summary>
		private static readonly int[] PlayBirdIds = { 0, 2, 3, 4, 5, 6 };

		[Scene("PlayScreen")]
		private static void PlayScreen()
		{
			GameObject music = Build.Object("UI_TaleMusic");
			music.AddComponent<AudioSource>();
			music.AddComponent<SLTaleMusic>();

			// The ecosystem comes first: its Start builds the list PlayScreen's Start draws from.
			EcosystemManager ecosystem = PlayEcosystem();

			GameObject[] platforms = new GameObject[ConfigTrivial.MAX_PLAYERS];
			GameObject[] halos = new GameObject[ConfigTrivial.MAX_PLAYERS];
			for (int i = 0; i < ConfigTrivial.MAX_PLAYERS; i++)
			{
				platforms[i] = Build.Object("Platform" + (i + 1), null, 0, -6, 1.5f);
				platforms[i].AddComponent<MeshRenderer>().size = new Vector3(2f, 0.5f, 0);
				halos[i] = Build.Object("Halo" + (i + 1), null, 0, -6, 0.9f);
				halos[i].AddComponent<MeshRenderer>().size = new Vector3(1.8f, 0.6f, 0);
				halos[i].GetComponent<Renderer>().enabled = false;
				halos[i].AddComponent<SCFade>();
				Build.Set(halos[i].AddComponent<HaloItem>(), "id", i);
			}

			// The avatars, one per id, under the object that turns taps on them into animations.
			GameObject avatars = Build.Object("Avatars");
			for (int id = 1; id <= PlayAvatars; id++)
			{
				GameObject avatar = Build.Box("Avatar_" + id, avatars, 0, -3.3f, 1.6f, 2.2f, 1);
				Build.Set(avatar.AddComponent<IdGameObject>(), "id", id.ToString());
				GameObject snorke = PlayPart("snorke", avatar, 0.3f, 0.5f, 0.6f, 0.6f, false);
				PlayPart("bubbles", snorke, 0, 0.6f, 0.3f, 0.6f, false);
				PlayPart("shoes", avatar, 0, -1f, 1.4f, 0.3f, true);
				PlayPart("eyes", avatar, 0, 0.5f, 0.8f, 0.3f, true);
				PlayPart("mouth", avatar, 0, 0f, 0.5f, 0.2f, true);
			}
			TouchAvatarManager touchAvatar = avatars.AddComponent<TouchAvatarManager>();

			GameObject namePlayer = Build.Object("NamePlayer", null, 0, -1.5f, -0.5f);
			namePlayer.AddComponent<MeshRenderer>();
			EasyFontTextMesh namePlayerText = namePlayer.AddComponent<EasyFontTextMesh>();

			// The wheel, its arrow in front, and the hint beside it.
			GameObject roullete = Build.Box("Roullete", null, 0, 1.3f, 3.6f, 3.6f, 1);
			GameObject arrowRoullete = Build.Box("ArrowRoullete", null, 0, 1.3f, 1f, 1f, 0.5f);
			GameObject roulleteMessage = Build.Box("RoulleteMessage", null, 4.2f, 2.8f, 3.4f, 1.2f, 0);
			roulleteMessage.GetComponent<Renderer>().enabled = false;
			roulleteMessage.AddComponent<SCFade>();
			GameObject roulleteText = Build.Object("Text", roulleteMessage, -1.5f, 0.3f, -0.1f);
			roulleteText.AddComponent<MeshRenderer>().enabled = false;
			roulleteText.AddComponent<EasyFontTextMesh>();
			roulleteText.AddComponent<SCFade>();

			GUITexture btBack = Build.Gui("BtBack", null, 0.06f, 0.92f, 80, 80);

			ConfirmationPopup confirmation = PlayConfirmation();
			ProgressPopup progress = PlayProgress();
			PannelMessage pannel = PlayPannel();
			AccessoriesController accessories = PlayAccessories();

			Timer timer = Build.Object("Timer").AddComponent<Timer>();
			Build.Set(timer, "textMesh", PlayTemplate("TimerText").GetComponent<TextMesh>());

			// Question parts PlayScreen places itself.
			GameObject categoryEngine = PlaySprite("CategoryEngineTemplate", null, -6.4f, 4.9f, 0.8f, 0.8f, -2.5f, false);
			categoryEngine.GetComponent<Renderer>().enabled = false;
			categoryEngine.AddComponent<SCFade>();
			TextMesh categoryText = Build.Text("CategoryText", null, -5.5f, 4.8f);
			categoryText.GetComponent<Renderer>().enabled = false;
			categoryText.gameObject.AddComponent<SCFade>();
			GameObject debugPopup = Build.Object("DebugPopup", null, 0, 25, -5);
			Build.Object("Text", debugPopup).AddComponent<EasyFontTextMesh>();
			GameObject itemsCongrats = Build.Object("ItemsCongrats", null, 0, 3.5f, -0.5f);
			PlayPart("Stars", itemsCongrats, -3, 0, 1.5f, 1.5f, false);
			PlayPart("Confetti", itemsCongrats, 3, 0, 1.5f, 1.5f, false);
			GameObject bgQuestion = Build.Object("BgQuestion", null, 0, 0, -0.8f);
			PlayPart("BgQuestionImage", bgQuestion, 0, 0, 13.4f, 10f, false);

			EngineCommon[] engines = PlayEngines();

			PlayScreen screen = Build.Object("PlayScreen").AddComponent<PlayScreen>();
			Build.Set(screen, "selectImageEngine", engines[0]);
			Build.Set(screen, "selectTextEngine", engines[1]);
			Build.Set(screen, "selectTextEngineInRows", engines[2]);
			Build.Set(screen, "dragTextToText", engines[3]);
			Build.Set(screen, "dragTextToImage", engines[4]);
			Build.Set(screen, "dragTextInBox", engines[5]);
			Build.Set(screen, "dragTextToImageHollows", engines[6]);
			Build.Set(screen, "dragImageToImage", engines[7]);
			Build.Set(screen, "dragImagesToImage", engines[8]);
			Build.Set(screen, "avatars", avatars);
			Build.Set(screen, "platforms", platforms);
			Build.Set(screen, "halos", halos);
			Build.Set(screen, "namePlayer", namePlayerText);
			Build.Set(screen, "progressPopupItems", progress);
			Build.Set(screen, "pannelMessage", pannel);
			Build.Set(screen, "accessoriesPopup", accessories);
			Build.Set(screen, "ecosystemManager", ecosystem);
			Build.Set(screen, "touchAvatar", touchAvatar);
			Build.Set(screen, "confirmationPopup", confirmation);
			Build.Set(screen, "timer", timer);
			Build.Set(screen, "roullete", roullete);
			Build.Set(screen, "arrowRoullete", arrowRoullete);
			Build.Set(screen, "btBack", btBack);
			Build.Set(screen, "roulleteMessage", roulleteMessage);
			Build.Set(screen, "imageEngineTemplate", PlayTemplate("ImageTemplate"));
			Build.Set(screen, "categoryEngineTemplate", categoryEngine);
			Build.Set(screen, "sampleImageTemplate", PlayTemplate("SampleImageTemplate"));
			Build.Set(screen, "categoryText", categoryText);
			Build.Set(screen, "debugPopup", debugPopup);
			Build.Set(screen, "itemsCongrats", itemsCongrats);
			Build.Set(screen, "bgQuestion", bgQuestion);
		}

		/// <summary>
		/// The two halves of the background, snow and rain, the sea's bubble machines, the eggs (each
		/// with its fall and its mucus) and the bird prefabs, one per ecosystem with birds.
		/// </summary>
		private static EcosystemManager PlayEcosystem()
		{
			GameObject bgLeft = Build.Object("BgLeft", null, -3.34f, 0, 5);
			bgLeft.AddComponent<MeshRenderer>().size = new Vector3(6.67f, 10, 0);
			GameObject bgRight = Build.Object("BgRight", null, 3.34f, 0, 5);
			bgRight.AddComponent<MeshRenderer>().size = new Vector3(6.67f, 10, 0);
			GameObject snow = Build.Object("Snow", null, 0, 5, 0);
			snow.AddComponent<ParticleSystem>();
			GameObject rain = Build.Object("Rain", null, 0, 5, 0);
			rain.AddComponent<ParticleSystem>();
			PlayMakerFSM bubblesLeft = Build.Object("BubblesLeft", null, -5, -4, 0).AddComponent<PlayMakerFSM>();
			PlayMakerFSM bubblesRight = Build.Object("BubblesRight", null, 5, -4, 0).AddComponent<PlayMakerFSM>();
			GameObject eggs = Build.Object("Eggs", null, 0, 3.5f, -0.6f);
			for (int i = 1; i <= 3; i++)
			{
				GameObject egg = PlayPart("Egg" + i, eggs, 0, 0, 0.5f, 0.6f, true);
				egg.AddComponent<Animation>().clip = new AnimationClip { name = "EggFall", length = 1f };
				PlayPart("mucus", egg, 0, -0.4f, 0.6f, 0.3f, true);
			}
			GameObject[] birds = new GameObject[PlayBirdIds.Length];
			for (int i = 0; i < birds.Length; i++)
			{
				birds[i] = PlayTemplate("Bird_" + PlayBirdIds[i]);
			}

			EcosystemManager ecosystem = Build.Object("EcosystemManager").AddComponent<EcosystemManager>();
			Build.Set(ecosystem, "birds", birds);
			Build.Set(ecosystem, "bgLeft", bgLeft);
			Build.Set(ecosystem, "bgRight", bgRight);
			Build.Set(ecosystem, "snow", snow);
			Build.Set(ecosystem, "rain", rain);
			Build.Set(ecosystem, "fsmBubblesLeft", bubblesLeft);
			Build.Set(ecosystem, "fsmBubblesRight", bubblesRight);
			Build.Set(ecosystem, "eggs", eggs);
			return ecosystem;
		}

		/// <summary>Leave the game? Waits above the screen; Show brings it to (-0.3, 1.1, -4).</summary>
		private static ConfirmationPopup PlayConfirmation()
		{
			GameObject popup = Build.Object("ConfirmationPopup", null, 0, 20, -4);
			popup.AddComponent<SCFade>();
			PlayPart("ConfirmationBg", popup, 0, 0, 6, 3.5f, false);
			TextMesh title = PlayText("ConfirmationTitle", popup, -1.5f, 1.2f, false);
			TextMesh yes = PlayText("BtnYes", popup, -2f, -0.6f, true);
			TextMesh no = PlayText("BtnNo", popup, 1f, -0.6f, true);
			foreach (Renderer r in new Renderer[] { title.GetComponent<Renderer>(), yes.GetComponent<Renderer>(), no.GetComponent<Renderer>() }) r.enabled = false;
			ConfirmationPopup confirmation = popup.AddComponent<ConfirmationPopup>();
			Build.Set(confirmation, "buttonAccept", yes);
			Build.Set(confirmation, "buttonCancel", no);
			Build.Set(confirmation, "title", title);
			return confirmation;
		}

		/// <summary>The ranking between rounds. Waits above the screen; Show brings it in.</summary>
		private static ProgressPopup PlayProgress()
		{
			GameObject root = Build.Object("ProgressPopup", null, 0, 14.4f, -2);
			root.AddComponent<SCFade>();
			GameObject popup = PlayPart("Popup", root, 0, -1, 10, 9, false);
			TextMesh title = PlayText("TitlePopup", root, -1, 3.3f, false);
			GameObject buttonNext = Build.Box("ButtonNext", root, 4, -4.3f, 2, 0.8f, -0.2f);
			buttonNext.GetComponent<Renderer>().enabled = false;
			buttonNext.AddComponent<SCFade>();
			ProgressPopup progress = root.AddComponent<ProgressPopup>();
			Build.Set(progress, "buttonNext", buttonNext);
			Build.Set(progress, "titlePopup", title.gameObject);
			Build.Set(progress, "playerProgressItem", PlayTemplate("PlayerProgressItem"));
			Build.Set(progress, "popup", popup);
			return progress;
		}

		/// <summary>
		/// The message panel: its script makes its own quad, collider and fade in Start. It waits
		/// above the screen and slides 10 units down to show.
		/// </summary>
		private static PannelMessage PlayPannel()
		{
			GameObject root = Build.Object("PannelMessage");
			TextMesh text = Build.Text("MessageText", root, -2.8f, 0.4f);
			AudioSource sound = Build.Object("MessageSound", root).AddComponent<AudioSource>();
			GameObject particles = Build.Object("ParticleEffect", root);
			particles.AddComponent<ParticleEmitter>();
			Build.Object("Sparks", particles).AddComponent<ParticleEmitter>();
			Build.Object("Stars", particles).AddComponent<ParticleEmitter>();
			particles.SetActive(false);
			PannelMessage pannel = root.AddComponent<PannelMessage>();
			Build.Set(pannel, "mBg", new Texture2D(640, 240) { name = "panel_bg" });
			Build.Set(pannel, "mInitPos", new Vector3(0, 12, -3));
			Build.Set(pannel, "mMove", new Vector3(0, -10, 0));
			Build.Set(pannel, "mLocalScale", Vector3.one);
			Build.Set(pannel, "mSpeedShow", 20f);
			Build.Set(pannel, "mSpeedHide", 20f);
			Build.Set(pannel, "mShowingTime", 1.5f);
			Build.Set(pannel, "mSoundIn", AudioClip.Create("panel_in", 0.3f));
			Build.Set(pannel, "mSoundOut", AudioClip.Create("panel_out", 0.3f));
			Build.Set(pannel, "mMessageSound", sound);
			Build.Set(pannel, "mMessageText", text);
			Build.Set(pannel, "mParticlePositions", new Vector3(0, 0, -0.5f));
			Build.Set(pannel, "mParticleEffect", particles.transform);
			Build.Set(pannel, "mSoundParticle", AudioClip.Create("sparkle", 0.5f));
			return pannel;
		}

		/// <summary>
		/// The accessory popup (uGUI, laid out in screen pixels from the centre: the canvas is
		/// scaled so that a pixel of it is a pixel of the screen): the title, the head, eyes, hands
		/// and feet buttons and the row the thumbnails go in, above the wheel; the thumbnail model.
		/// The panel shows only while choosing.
		/// </summary>
		private static AccessoriesController PlayAccessories()
		{
			GameObject root = PlayUi("CustomizationPopUp", null, 0, 0);
			root.transform.position = new Vector3(0, 0, -6);
			root.transform.localScale = Vector3.one * (10f / Screen.height);
			GameObject panel = PlayUi("CustomizationPanel", root, 0, 0);
			Text title = PlayUi("CustomizationTitle", panel, 0, 350).AddComponent<Text>();
			string[] names = { "BtnHeadCat", "BtnEyesCat", "BtnHandsCat", "BtnFeetCat" };
			GameObject[] buttons = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				buttons[i] = PlayUi(names[i], panel, -300 + 200 * i, 300);
				buttons[i].AddComponent<Image>();
				buttons[i].AddComponent<SheetSelectionClick>();
				PlayUi(names[i] + "Lbl", buttons[i], 0, 0).AddComponent<Text>();
			}
			GameObject scrollPanel = PlayUi("AccessoriesScroll", panel, -400, 220);
			GameObject sheet = PlayUi("Sheet", panel, 0, 0);
			sheet.AddComponent<Image>();
			sheet.AddComponent<SheetSelection>();
			sheet.AddComponent<SheetSelectionClick>();
			sheet.SetActive(false);
			panel.SetActive(false);
			AccessoriesController accessories = root.AddComponent<AccessoriesController>();
			Build.Set(accessories, "title", title);
			Build.Set(accessories, "categoryButtons", buttons);
			Build.Set(accessories, "sheet", sheet.transform);
			Build.Set(accessories, "scrollPanel", scrollPanel);
			Build.Set(accessories, "popup", panel);
			return accessories;
		}

		/// <summary>
		/// The nine engines in PlayScreen's order: select image, select text side by side and in
		/// rows, drag text to text, text to image, texts into boxes, texts into the gaps of an image,
		/// image to image, images onto an image. Each has the common popup, close and replay
		/// buttons, question text, sounds and magic effect, and its own templates. None has the
		/// timer: no question of the data asks for one.
		/// </summary>
		private static EngineCommon[] PlayEngines()
		{
			SelectImageEngine selectImage = PlayEngine<SelectImageEngine>("SelectImageEngine");
			Build.Set(selectImage, "soundTouched", AudioClip.Create("touched", 0.3f));
			Build.Set(selectImage, "imageCorrectOnFailure", PlayTemplate("ImageCorrect"));
			Build.Set(selectImage, "textMeshInfo", PlayTemplate("InfoText").GetComponent<TextMesh>());

			SelectTextEngine selectText = PlaySelectText("SelectTextEngine", false);
			SelectTextEngine selectTextInRows = PlaySelectText("SelectTextEngineInRows", true);

			DragTextToTextEngine textToText = PlayEngine<DragTextToTextEngine>("DragTextToTextEngine");
			Build.Set(textToText, "textMeshDrag", PlayTemplate("DragText").GetComponent<TextMesh>());
			Build.Set(textToText, "textMeshTarget", PlayTemplate("TargetText").GetComponent<TextMesh>());
			Build.Set(textToText, "bgTarget", PlayTemplate("TargetBg"));
			Build.Set(textToText, "positionText", new Vector3(0, -1.5f, -2.2f));
			Build.Set(textToText, "positionTarget", new Vector3(0, 1.5f, -2));

			DragTextToImageEngine textToImage = PlayEngine<DragTextToImageEngine>("DragTextToImageEngine");
			Build.Set(textToImage, "textMeshDrag", PlayTemplate("DragText").GetComponent<TextMesh>());
			Build.Set(textToImage, "positionText", new Vector3(0, -2f, -2.2f));
			Build.Set(textToImage, "positionTarget", new Vector3(0, 1.5f, -2));

			DragTextInBoxEngine textsInBox = PlayEngine<DragTextInBoxEngine>("DragTextInBoxEngine");
			Build.Set(textsInBox, "textMeshDrag", PlayTemplate("DragText").GetComponent<TextMesh>());
			Build.Set(textsInBox, "textMeshTarget", PlayTemplate("TargetText").GetComponent<TextMesh>());
			Build.Set(textsInBox, "bgTarget", PlayTemplate("BoxBg"));
			Build.Set(textsInBox, "positionText", new Vector3(0, -2.5f, -2.2f));
			Build.Set(textsInBox, "positionTarget", new Vector3(0, 1.8f, -2));

			DragTextToImageWithHollowsEngine hollows = PlayEngine<DragTextToImageWithHollowsEngine>("DragTextToImageHollowsEngine");
			Build.Set(hollows, "textMeshDrag", PlayTemplate("DragText").GetComponent<TextMesh>());
			Build.Set(hollows, "bgTarget", PlayTemplate("HollowBg"));
			Build.Set(hollows, "positionText", new Vector3(0, -3f, -2.2f));
			Build.Set(hollows, "positionBackground", new Vector3(0, 0, -1.5f));

			DragImageToImageEngine imageToImage = PlayEngine<DragImageToImageEngine>("DragImageToImageEngine");
			Build.Set(imageToImage, "imageBgOnSuccess", PlayTemplate("ImageBgOnSuccess"));
			Build.Set(imageToImage, "positionDrag", new Vector3(0, -1.2f, -2.2f));
			Build.Set(imageToImage, "positionTarget", new Vector3(0, 2f, -2));

			DragImagesToImageEngine imagesToImage = PlayEngine<DragImagesToImageEngine>("DragImagesToImageEngine");
			Build.Set(imagesToImage, "positionDrag", new Vector3(0, -1.5f, -2.2f));
			Build.Set(imagesToImage, "positionTarget", new Vector3(-2, 2.5f, -2));

			return new EngineCommon[] { selectImage, selectText, selectTextInRows, textToText, textToImage, textsInBox, hollows, imageToImage, imagesToImage };
		}

		private static SelectTextEngine PlaySelectText(string name, bool inRows)
		{
			SelectTextEngine engine = PlayEngine<SelectTextEngine>(name);
			Build.Set(engine, "soundTouched", AudioClip.Create("touched", 0.3f));
			Build.Set(engine, "bgImage", PlayTemplate("AnswerBg"));
			Build.Set(engine, "textMeshAnswer", PlayTemplate("AnswerText").GetComponent<TextMesh>());
			Build.Set(engine, "placeInRows", inRows);
			return engine;
		}

		/// <summary>An engine with the parts every engine shows.</summary>
		private static T PlayEngine<T>(string name) where T : EngineCommon
		{
			T engine = Build.Object(name).AddComponent<T>();
			Build.Set(engine, "bgPopup", PlayTemplate("BgPopup"));
			Build.Set(engine, "bgCloseButton", PlayTemplate("BtnClose"));
			Build.Set(engine, "bgSoundQuestionButton", PlayTemplate("BtnSound"));
			Build.Set(engine, "textMeshQuestion", PlayTemplate("QuestionText").GetComponent<TextMesh>());
			Build.Set(engine, "soundOnFailure", AudioClip.Create("failure", 0.5f));
			Build.Set(engine, "magicEffect", PlayTemplate("MagicEffect"));
			if (typeof(T) != typeof(SelectImageEngine) && typeof(T) != typeof(SelectTextEngine))
			{
				Build.Set(engine, "soundRelease", AudioClip.Create("release", 0.3f));
			}
			return engine;
		}

		// The templates the scene's scripts copy (prefabs in the project, not in the scene).

		[Prefab(PlayParts + "BgPopup")]
		private static GameObject PlayBgPopup() { return PlaySprite("BgPopup", null, 0, 0, 13f, 8.6f, 0, false, true); }

		[Prefab(PlayParts + "BtnClose")]
		private static GameObject PlayBtnClose() { return PlaySprite("BtnClose", null, 0, 0, 0.8f, 0.8f, 0, true, true); }

		[Prefab(PlayParts + "BtnSound")]
		private static GameObject PlayBtnSound() { return PlaySprite("BtnSound", null, 0, 0, 0.8f, 0.8f, 0, true, true); }

		[Prefab(PlayParts + "QuestionText")]
		private static GameObject PlayQuestionText() { return PlayText("QuestionText", null, 0, 0, false).gameObject; }

		[Prefab(PlayParts + "MagicEffect")]
		private static GameObject PlayMagicEffect() { return PlaySprite("MagicEffect", null, 0, 0, 1f, 1f, 0, false, false); }

		[Prefab(PlayParts + "AnswerText")]
		private static GameObject PlayAnswerText() { return PlayText("AnswerText", null, 0, 0, true).gameObject; }

		[Prefab(PlayParts + "AnswerBg")]
		private static GameObject PlayAnswerBg() { return PlaySprite("AnswerBg", null, 0, 0, 3.2f, 1.2f, 0, true, true); }

		[Prefab(PlayParts + "InfoText")]
		private static GameObject PlayInfoText() { return PlayText("InfoText", null, 0, 0, false).gameObject; }

		[Prefab(PlayParts + "ImageCorrect")]
		private static GameObject PlayImageCorrect() { return PlaySprite("ImageCorrect", null, 0, 0, 0.7f, 0.7f, 0, false, true); }

		/// <summary>A word to drag: it moves with the pointer and changes colour when placed.</summary>
		[Prefab(PlayParts + "DragText")]
		private static GameObject PlayDragText()
		{
			GameObject text = PlayText("DragText", null, 0, 0, true).gameObject;
			text.AddComponent<TBDragToMove>();
			Build.Set(text.AddComponent<TransitionColor>(), "secondColor", new Color(0.2f, 0.6f, 0.2f, 1f));
			return text;
		}

		[Prefab(PlayParts + "TargetText")]
		private static GameObject PlayTargetText() { return PlayText("TargetText", null, 0, 0, false).gameObject; }

		[Prefab(PlayParts + "TargetBg")]
		private static GameObject PlayTargetBg() { return Build.Textured(PlaySprite("TargetBg", null, 0, 0, 2.4f, 1.2f, 0, true, true), "target"); }

		[Prefab(PlayParts + "BoxBg")]
		private static GameObject PlayBoxBg() { return Build.Textured(PlaySprite("BoxBg", null, 0, 0, 3.5f, 2.5f, 0, true, true), "box"); }

		[Prefab(PlayParts + "HollowBg")]
		private static GameObject PlayHollowBg() { return Build.Textured(PlaySprite("HollowBg", null, 0, 0, 1.8f, 0.7f, 0, true, true), "gap"); }

		[Prefab(PlayParts + "ImageBgOnSuccess")]
		private static GameObject PlayImageBgOnSuccess() { return PlaySprite("ImageBgOnSuccess", null, 0, 0, 2.4f, 2.4f, 0, false, true); }

		/// <summary>
		/// The picture of a question: tapped, dragged or a target (PlayScreen sets the texture of a
		/// copy, which the engine copies again and places). It waits off the camera, as do the copies
		/// PlayScreen leaves where they were made.
		/// </summary>
		[Prefab(PlayParts + "ImageTemplate")]
		private static GameObject PlayImageTemplate()
		{
			GameObject image = PlaySprite("ImageTemplate", null, OffCamera, 0, 2f, 2f, 0, true, true);
			// Deep, as the engines' texts (Z_SIZE_COLLIDER): a picture dragged in front of another meets it.
			image.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
			image.AddComponent<TBDragToMove>();
			return image;
		}

		[Prefab(PlayParts + "SampleImageTemplate")]
		private static GameObject PlaySampleImageTemplate() { return PlaySprite("SampleImageTemplate", null, OffCamera, 0, 4f, 3f, 0, true, true); }

		[Prefab(PlayParts + "TimerText")]
		private static GameObject PlayTimerText()
		{
			TextMesh text = PlayText("TimerText", null, 0, 0, false);
			text.GetComponent<Renderer>().enabled = false;
			return text.gameObject;
		}

		/// <summary>A row of the progress popup: name, percentage, avatar, and the seals won and not.</summary>
		[Prefab(PlayParts + "PlayerProgressItem")]
		private static GameObject PlayPlayerProgressItem()
		{
			GameObject item = Build.Object("PlayerProgressItem");
			TextMesh name = PlayText("Name", item, -2.6f, 0.3f, false);
			TextMesh percentage = PlayText("Percentage", item, 3.4f, 0.3f, false);
			GameObject avatar = PlayPart("Avatar", item, -3.5f, 0, 1, 1, true);
			string[] categories = { ConfigTrivial.CATEGORY_ANIMALS, ConfigTrivial.CATEGORY_COOKING, ConfigTrivial.CATEGORY_TRAVELS,
				ConfigTrivial.CATEGORY_MUSIC, ConfigTrivial.CATEGORY_LETTERS, ConfigTrivial.CATEGORY_NUMBERS, ConfigTrivial.CATEGORY_BODY };
			GameObject colour = Build.Object("CategoriesColor", item, 0, 0, -0.1f);
			GameObject grey = Build.Object("CategoriesGrey", item);
			foreach (string category in categories)
			{
				float x = -0.6f + 0.5f * System.Array.IndexOf(categories, category);
				Build.Set(PlayPart("Color" + category, colour, x, 0, 0.4f, 0.4f, true).AddComponent<IdGameObject>(), "id", category);
				Build.Set(PlayPart("Grey" + category, grey, x, 0, 0.4f, 0.4f, true).AddComponent<IdGameObject>(), "id", category);
			}
			ItemPlayerProgress progress = item.AddComponent<ItemPlayerProgress>();
			Build.Set(progress, "namePlayer", name);
			Build.Set(progress, "percentage", percentage);
			Build.Set(progress, "avatar", avatar);
			Build.Set(progress, "CategoriesColor", colour);
			Build.Set(progress, "CategoriesGrey", grey);
			return item;
		}

		/// <summary>A bird of one ecosystem: two machines (fly about, and the small bird's), tears, wings.</summary>
		private static GameObject PlayBird(int id)
		{
			GameObject bird = PlayPart("Bird_" + id, null, 0, 0, 1.2f, 1f, true);
			Build.Set(bird.AddComponent<BirdItem>(), "id", id);
			bird.AddComponent<PlayMakerFSM>();
			bird.AddComponent<PlayMakerFSM>();
			GameObject tears = PlayPart("tears", bird, 0.2f, -0.1f, 0.4f, 0.3f, true);
			tears.AddComponent<Animation>().clip = new AnimationClip { name = "Tears", length = 2f };
			PlayPart("TearLeft", tears, -0.1f, -0.2f, 0.1f, 0.2f, true);
			PlayPart("TearRight", tears, 0.1f, -0.2f, 0.1f, 0.2f, true);
			PlayPart("rightWing", bird, 0.5f, 0.2f, 0.5f, 0.3f, true);
			PlayPart("leftWing", bird, -0.5f, 0.2f, 0.5f, 0.3f, true);
			return bird;
		}

		[Prefab(PlayParts + "Bird_0")] private static GameObject PlayBird0() { return PlayBird(0); }
		[Prefab(PlayParts + "Bird_2")] private static GameObject PlayBird2() { return PlayBird(2); }
		[Prefab(PlayParts + "Bird_3")] private static GameObject PlayBird3() { return PlayBird(3); }
		[Prefab(PlayParts + "Bird_4")] private static GameObject PlayBird4() { return PlayBird(4); }
		[Prefab(PlayParts + "Bird_5")] private static GameObject PlayBird5() { return PlayBird(5); }
		[Prefab(PlayParts + "Bird_6")] private static GameObject PlayBird6() { return PlayBird(6); }

		/// <summary>An accessory the popup offers and the avatar wears: its type and its place.</summary>
		private static GameObject PlayAccessory(int id)
		{
			GameObject accessory = PlayPart("Accessory_" + id, null, 0, 0, 1f, 0.5f, true);
			Accessory part = accessory.AddComponent<Accessory>();
			Build.Set(part, "type", PlayAccessoryTypes[id - 1]);
			Build.Set(part, "localPosition", new Vector3(0, PlayAccessoryY[id - 1], -0.2f));
			return accessory;
		}

		[Prefab("prefabs/Accessories/Accessory_1")] private static GameObject PlayAccessory1() { return PlayAccessory(1); }
		[Prefab("prefabs/Accessories/Accessory_2")] private static GameObject PlayAccessory2() { return PlayAccessory(2); }
		[Prefab("prefabs/Accessories/Accessory_3")] private static GameObject PlayAccessory3() { return PlayAccessory(3); }
		[Prefab("prefabs/Accessories/Accessory_4")] private static GameObject PlayAccessory4() { return PlayAccessory(4); }
		[Prefab("prefabs/Accessories/Accessory_5")] private static GameObject PlayAccessory5() { return PlayAccessory(5); }
		[Prefab("prefabs/Accessories/Accessory_6")] private static GameObject PlayAccessory6() { return PlayAccessory(6); }
		[Prefab("prefabs/Accessories/Accessory_7")] private static GameObject PlayAccessory7() { return PlayAccessory(7); }
		[Prefab("prefabs/Accessories/Accessory_8")] private static GameObject PlayAccessory8() { return PlayAccessory(8); }

		/// <summary>The picture with gaps of a gap question (the data names it as a prefab).</summary>
		[Prefab("prefabs/trivial/questions/face")]
		private static GameObject PlayFace() { return Build.Textured(PlaySprite("face", null, 0, 0, 7f, 4f, 0, false, true), "face"); }

		[Prefab("prefabs/trivial/questions/beach")]
		private static GameObject PlayBeach() { return Build.Textured(PlaySprite("beach", null, 0, 0, 7f, 4f, 0, false, true), "beach"); }

		// Makers.

		private static GameObject PlayTemplate(string name)
		{
			return Resources.Load<GameObject>(PlayParts + name);
		}

		/// <summary>A part drawn about its centre that fades; hidden ones start with the renderer off.</summary>
		private static GameObject PlayPart(string name, GameObject parent, float x, float y, float w, float h, bool shown)
		{
			GameObject go = Build.Object(name, parent, x, y);
			go.AddComponent<MeshRenderer>().size = new Vector3(w, h, 0);
			go.GetComponent<Renderer>().enabled = shown;
			go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>
		/// A sprite drawn from its top-left corner (a quad from (0, 0) to (w, -h)), with a collider
		/// over it if asked, and a fade.
		/// </summary>
		private static GameObject PlaySprite(string name, GameObject parent, float x, float y, float w, float h, float z, bool collider, bool fade = false)
		{
			GameObject go = Build.Sprite(name, parent, x, y, w, h, z, collider);
			if (fade) go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>A text (from its top-left corner) that fades, with a collider to tap if asked.</summary>
		private static TextMesh PlayText(string name, GameObject parent, float x, float y, bool collider)
		{
			TextMesh text = Build.Text(name, parent, x, y);
			text.characterSize = 0.15f;
			if (collider) text.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.2f);
			text.gameObject.AddComponent<SCFade>();
			return text;
		}

		/// <summary>A uGUI element at a position in pixels.</summary>
		private static GameObject PlayUi(string name, GameObject parent, float x, float y)
		{
			GameObject go = Build.Object(name, parent);
			go.AddComponent<RectTransform>();
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}
	}
}
