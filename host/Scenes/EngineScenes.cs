// The sentence question ("CompleteSentence"), which no screen of the game creates: a
// CompleteSentenceEngine with its DragData (the word and slot templates, the rows' places, one try
// or several), the common popup parts and the timer, and a caller that, once the engine is awake,
// calls its Init with a question, a sentence and the words to place, and writes what the engine
// tells it ("sentence: success", "sentence: failure", "sentence: closed").
// Layout in world units (camera x -6.67..6.67, y -5..5): the sentence with its slots at y 0.5, the
// words to drag below at y -2; popup parts, words and slots are drawn from their top-left corner,
// as the engine's layout reckons (x to the right, y down).
using DragEngines;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		private const string SentenceParts = "host/CompleteSentence/";

		/// <summary>
		/// The width of the slot template: DragData's boundsXDefault (1.674) is its half width, so a
		/// slot comes out as wide as its word plus paddingTargetLeft times that width.
		/// </summary>
		private const float SentenceSlotWidth = 3.348f;

		[Scene("CompleteSentence")]
		private static void CompleteSentence()
		{
			Timer timer = Build.Object("Timer").AddComponent<Timer>();
			Build.Set(timer, "textMesh", SentencePart("TimerText").GetComponent<TextMesh>());
			Build.Set(timer, "totalSeconds", 30f);

			GameObject go = Build.Object("CompleteSentenceEngine");
			DragData dragData = go.AddComponent<DragData>();
			Build.Set(dragData, "bgTarget", SentencePart("SentenceSlot"));
			Build.Set(dragData, "textMesh", SentencePart("SentenceWord").GetComponent<TextMesh>());
			Build.Set(dragData, "soundRelease", AudioClip.Create("release", 0.3f));
			Build.Set(dragData, "positionText", new Vector3(0, -2f, -2.2f));
			Build.Set(dragData, "positionTarget", new Vector3(0, 0.5f, -2f));

			CompleteSentenceEngine engine = go.AddComponent<CompleteSentenceEngine>();
			Build.Set(engine, "dragData", dragData);
			Build.Set(engine, "timer", timer);
			Build.Set(engine, "bgPopup", SentencePart("BgPopup"));
			Build.Set(engine, "bgCloseButton", SentencePart("BtnClose"));
			Build.Set(engine, "bgSoundQuestionButton", SentencePart("BtnSound"));
			Build.Set(engine, "textMeshQuestion", SentencePart("QuestionText").GetComponent<TextMesh>());
			Build.Set(engine, "soundOnFailure", AudioClip.Create("failure", 0.5f));
			Build.Set(engine, "magicEffect", SentencePart("MagicEffect"));

			SentenceCaller caller = Build.Object("SentenceCaller").AddComponent<SentenceCaller>();
			Build.Set(caller, "engine", engine);
			Build.Set(caller, "question", "Drag the words to finish the sentence.");
			Build.Set(caller, "soundQuestion", AudioClip.Create("sentence_question", 1f));
			Build.Set(caller, "phrase", "The cat drinks milk");
			Build.Set(caller, "words", new string[] { "cat", "milk" });
		}

		[Prefab(SentenceParts + "BgPopup")]
		private static GameObject SentenceBgPopup() { return SentenceSprite("BgPopup", 13f, 8.6f, false); }

		[Prefab(SentenceParts + "BtnClose")]
		private static GameObject SentenceBtnClose() { return SentenceSprite("BtnClose", 0.8f, 0.8f, true); }

		[Prefab(SentenceParts + "BtnSound")]
		private static GameObject SentenceBtnSound() { return SentenceSprite("BtnSound", 0.8f, 0.8f, true); }

		[Prefab(SentenceParts + "MagicEffect")]
		private static GameObject SentenceMagicEffect() { return SentenceSprite("MagicEffect", 1f, 1f, false); }

		[Prefab(SentenceParts + "QuestionText")]
		private static GameObject SentenceQuestionText() { return SentenceText("QuestionText", 0.15f).gameObject; }

		[Prefab(SentenceParts + "TimerText")]
		private static GameObject SentenceTimerText()
		{
			TextMesh text = SentenceText("TimerText", 0.15f);
			text.GetComponent<Renderer>().enabled = false;
			return text.gameObject;
		}

		/// <summary>A word of the sentence: it can be dragged, and its collider is sized by the engine.</summary>
		[Prefab(SentenceParts + "SentenceWord")]
		private static GameObject SentenceWord()
		{
			TextMesh text = SentenceText("SentenceWord", 0.25f);
			text.gameObject.AddComponent<BoxCollider>();
			text.gameObject.AddComponent<TBDragToMove>();
			return text.gameObject;
		}

		/// <summary>The slot a word is dragged to; the engine scales it to its word.</summary>
		[Prefab(SentenceParts + "SentenceSlot")]
		private static GameObject SentenceSlot() { return Build.Textured(SentenceSprite("SentenceSlot", SentenceSlotWidth, 0.5f, true), "gap"); }

		private static GameObject SentencePart(string name)
		{
			return Resources.Load<GameObject>(SentenceParts + name);
		}

		/// <summary>A sprite drawn from its top-left corner that fades, with a collider over it if asked.</summary>
		private static GameObject SentenceSprite(string name, float w, float h, bool collider)
		{
			GameObject go = Build.Sprite(name, null, 0, 0, w, h, 0, collider);
			go.AddComponent<SCFade>();
			return go;
		}

		/// <summary>A text drawn from its top-left corner that fades.</summary>
		private static TextMesh SentenceText(string name, float characterSize)
		{
			TextMesh text = Build.Text(name);
			text.characterSize = characterSize;
			text.gameObject.AddComponent<SCFade>();
			return text;
		}
	}

	/// <summary>
	/// What a screen showing the sentence question would do: once the engine is awake, listen to it
	/// and call its Init with the question, its sound, the sentence and the words to place.
	/// </summary>
	public class SentenceCaller : MonoBehaviour
	{
		[SerializeField]
		private CompleteSentenceEngine engine;
		[SerializeField]
		private string question;
		[SerializeField]
		private AudioClip soundQuestion;
		[SerializeField]
		private string phrase;
		[SerializeField]
		private string[] words;

		private void Start()
		{
			this.engine.addEventListener(EngineCommon.SUCCESS, this.OnSuccess);
			this.engine.addEventListener(EngineCommon.FAILURE, this.OnFailure);
			this.engine.addEventListener(EngineCommon.CLOSED, this.OnClosed);
			this.engine.Init(this.question, this.soundQuestion, this.phrase, this.words);
		}

		private void OnSuccess()
		{
			Debug.Log("sentence: success");
		}

		private void OnFailure()
		{
			Debug.Log("sentence: failure");
		}

		private void OnClosed()
		{
			Debug.Log("sentence: closed");
		}
	}
}
