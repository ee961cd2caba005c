/*
 * Base for popup question screens: it builds a popup, close button, question text and sound button
 * from prefabs, plays question audio, runs an optional timer and turns a released tap or left
 * click into a ray for subclasses. CommonInit only fades in items that already exist, so
 * MakePopupItems and MakeQuestion must run before it for their items to appear. The updateEnabled
 * flag gates input, and closing, timeout and CommonHide clear it. CommonHide fades items out and
 * calls the subclass's DestroyItems 0.5 s later, and CommonDestroy removes items and audio and
 * dispatches CLOSED.
 */
using UnityEngine;

public abstract class EngineCommon : EventDispatcher
{
	/* Events */
	public const string SUCCESS = "success";
	public const string FAILURE = "failure";
	public const string CLOSED = "closed";
	/// <summary>
	/// Event the timer raises when time runs out; it is also passed to PushAction when the subclass
	/// handles the timeout.
	/// </summary>
	protected const string FINISHED_TIME = "finishedTime";
	
	/* Constants */
	private const float DELAY_DESTROY = 0.5f;
	protected const float DELAY_DESTROY_MAGIC_EFFECT = 1.1f;
	private static readonly float Z_SIZE_COLLIDER = 2f;
	private const string TITLE_TIME = "Time";

	/* Properties, general */
	[SerializeField]
	protected int id;
	public int Id
	{
		get { return this.id; }
	}
	/// <summary>
	/// When isCenterPopup is true, MakePopupItems replaces the x of positionPopup with a centred x
	/// computed from the popup's rendered width.
	/// </summary>
	[Header("-- Common Properties --")]
	[SerializeField]
	private bool isCenterPopup = true;
	[SerializeField]
	private Vector3 positionPopup = new Vector3(0, 5.2f, -1);
	/// <summary>
	/// Changes only y, keeping x and z; MakePopupItems and GetPositionPopup read the new value
	/// afterwards.
	/// </summary>
	public void SetPosYpopup(float value)
	{
		this.positionPopup = new Vector3(this.positionPopup.x, value, this.positionPopup.z);
	}
	[SerializeField]
	private Vector3 scalePopup = new Vector3(1, 1.05f, 1);
	public void SetScalePopup(Vector3 value)
	{
		this.scalePopup = value;
	}
	public Vector3 GetPositionPopup()
	{
		return this.positionPopup;
	}
	[SerializeField]
	protected string questionText = "The question is..";
	[SerializeField]
	protected Vector3 positionQuestion = new Vector3(0, 2.5f, -2);
	public void SetPosYquestion(float value)
	{
		this.positionQuestion = new Vector3(this.positionQuestion.x, value, this.positionQuestion.z);
	}
	[SerializeField]
	protected Vector3 positionSoundQuestionButton = new Vector3(-6.75f, 3.48f, -3);
	[SerializeField]
	protected float wrappingWidthQuestion = 16f;
	/// <summary>
	/// Chooses how MakeTextMesh sizes collider height: a fixed 2 units when true, the rendered text
	/// height when false.
	/// </summary>
	protected bool increaseDragCollider = true;

	/* Components */
	[SerializeField]
	[Header("-- Components --")]
	protected Timer timer;
	public void SetHasTimer(bool value)
	{
		this.hasTimer = value;
	}
	/// <summary>
	/// When false the timer is neither started nor killed, and FinishedTime is never subscribed.
	/// </summary>
	private bool hasTimer = true;

	/* Components, sounds, effects */
	[Header("-- Common Assets --")]
	[SerializeField]
	protected GameObject bgPopup;
	[SerializeField]
	protected GameObject bgCloseButton;
	[SerializeField]
	protected GameObject bgSoundQuestionButton;
	[SerializeField]
	protected TextMesh textMeshQuestion;
	[SerializeField]
	protected AudioClip soundQuestion;
	[SerializeField]
	protected AudioClip soundOnFinishedQuestion;
	[SerializeField]
	protected AudioClip soundOnFailure;
	[SerializeField]
	protected GameObject magicEffect;
	
	/* Others */
	protected GameObject popup;
	protected GameObject closeButton;
	protected GameObject soundQuestionButton;
	protected GameObject currentMagic;
	protected TextMesh question;
	protected FenteVioManager manager;
	protected bool hasImageCorrectOnFailure;
	/// <summary>
	/// Gates Update's input handling; CommonInit sets it, and the close button, timeout, CommonHide
	/// and CommonDestroy clear it.
	/// </summary>
	protected bool updateEnabled;
	protected bool sendEventClosed;
	protected bool soundQuestionEnabled;
	protected string titleTime;
	protected Ray currentRay;
	public void SetSoundOnFinishedQuestion(AudioClip value)
	{
		this.soundOnFinishedQuestion = value;
	}
	/// <summary>
	/// Added to this object on the first PlaySoundQuestion that has a clip, reused afterwards, and
	/// removed in CommonDestroy.
	/// </summary>
	private AudioSource audioSource;
	
	/* Methods */
	
	/* Standard methods */
	protected void Awake()
	{
		this.manager = FenteVioManager.Instance;
		this.soundQuestionEnabled = true;
		this.sendEventClosed = this.hasImageCorrectOnFailure = false;
		this.titleTime = TITLE_TIME;
	}
	
	/// <summary>
	/// Acts on release only: the first touch reaching Ended on touch devices, or the left mouse
	/// button going up otherwise, cast as a ray from the main camera.
	/// </summary>
	protected virtual void Update()
	{
		if(this.updateEnabled)
		{
			if(this.manager.IsTouchDevice && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended)
			{
				InteractiveControl(Camera.main.ScreenPointToRay(Input.touches[0].position));
			}
			else if(!this.manager.IsTouchDevice && Input.GetMouseButtonUp(0))
			{
				InteractiveControl(Camera.main.ScreenPointToRay(Input.mousePosition));
			}
		}
	}

	/// <summary>
	/// Buttons are matched by collider name, so any collider named like a button's collider counts
	/// as that button; hits on other objects do nothing here.
	/// </summary>
	protected void CheckButtonTouched(Ray ray, RaycastHit hit)
	{
		if(this.soundQuestionButton != null && hit.collider.name == this.soundQuestionButton.GetComponent<Collider>().name)
		{
			this.updateEnabled = false;
			PlaySoundQuestion();
			this.manager.PlayButtonClickSound();
			// Input comes back after the sound button; other hits leave it as it was, so a closing
			// popup takes no more taps.
			this.updateEnabled = true;
		}
		else if(this.closeButton != null && hit.collider.name == this.closeButton.GetComponent<Collider>().name)
		{
			this.manager.PlayButtonClickSound();
			this.updateEnabled = false;
			this.sendEventClosed = true;
			Hide();
		}
	}

	/* Nidos ocultos de métodos */
	protected void CommonInit(Timer timer = null)
	{
		// A null timer keeps the serialized one. The timer and question sound start first, then
		// existing items fade in over 0.3 s with no delay, and input is enabled last.
		if(timer != null)
		{
			this.timer = timer;
		}
		MakeTimeItems(this.timer);
		PlaySoundQuestion();
		
		if(this.popup != null)
		{
			VisibilityItems.ShowFade(this.popup, 0.3f, 0);
		}
		if(this.closeButton != null)
		{
			VisibilityItems.ShowFade(this.closeButton, 0.3f, 0);
		}
		if(this.question != null)
		{
			VisibilityItems.ShowFade(this.question.gameObject, 0.3f, 0);
		}
		if(this.soundQuestionButton != null)
		{
			VisibilityItems.ShowFade(this.soundQuestionButton, 0.3f, 0);
		}
		this.updateEnabled = true;
	}

	protected void MakeQuestion(string questionText, AudioClip soundQuestion)
	{
		// An empty text keeps the serialized question; the sound is always replaced, even by null,
		// which then makes PlaySoundQuestion do nothing.
		if(questionText != string.Empty)
		{
			this.questionText = questionText;
		}
		this.soundQuestion = soundQuestion;
		// The question and its sound button are built only when a question prefab is set; without
		// it neither exists.
		if(this.textMeshQuestion != null)
		{
			this.question = GameObject.Instantiate(this.textMeshQuestion);
			this.question.text = this.questionText;
			this.question.transform.parent = this.transform;
			Debug.Log("\n --> Position question x " + this.positionQuestion.x);
			this.question.transform.position = this.positionQuestion;
			StringUtilities.WrappingTextMesh(this.question, this.wrappingWidthQuestion);
			if(this.bgSoundQuestionButton != null)
			{
				this.soundQuestionButton = GameObject.Instantiate(this.bgSoundQuestionButton);
				this.soundQuestionButton.transform.parent = this.transform;
				this.soundQuestionButton.transform.position = this.positionSoundQuestionButton;
			}
		}
	}

	/// <summary>
	/// The close button goes at the popup's right side: x = popup x + popup width − half button
	/// width, y = popup y − half button height, one unit nearer in z. A popup at x 0 and 10 wide
	/// with a 1-wide button gives x 9.5.
	/// </summary>
	protected void MakePopupItems()
	{
		if(this.bgPopup != null)
		{
			this.popup = InstantiateGameObject(this.bgPopup, true);
			Debug.Log("scalePopup " + this.scalePopup);
			this.popup.transform.localScale = this.scalePopup;
			if(this.isCenterPopup)
			{
				this.popup.transform.position = new Vector3(MathUtilities.GetCentralX(this.popup.GetComponent<Renderer>().bounds.size.x), this.positionPopup.y, this.positionPopup.z);
			}
			else
			{
				this.popup.transform.position = this.positionPopup;
			}
			if(this.bgCloseButton != null)
			{
				this.closeButton = GameObject.Instantiate(this.bgCloseButton);
				this.closeButton.transform.parent = this.transform;
				this.closeButton.transform.position = new Vector3(this.popup.transform.position.x + this.popup.GetComponent<Renderer>().bounds.size.x - this.closeButton.GetComponent<Renderer>().bounds.size.x/2,
				                                            this.popup.transform.position.y - this.closeButton.GetComponent<Renderer>().bounds.size.y/2,
				                                            this.popup.transform.position.z - 1);
			}
		}
	}

	/// <summary>
	/// Stops the current sound and cancels a pending finished-question sound, then starts the clip
	/// 0.2 s later through PlayQuestion.
	/// </summary>
	protected void PlaySoundQuestion()
	{
		if(this.soundQuestion != null)
		{
			CancelInvoke("PlaySoundOnFinishedQuestion");
			if(audioSource == null)
			{
				audioSource = this.gameObject.AddComponent<AudioSource>();
			}
			else
			{
				audioSource.Stop();
			}
			audioSource.clip = this.soundQuestion;
			Invoke("PlayQuestion", 0.2f);
		}
	}

	private void PlayQuestion()
	{
		if(this.soundOnFinishedQuestion != null)
		{
			// Queued for when the clip ends, e.g. 3 s after play for a 3 s clip, so the finished
			// sound follows the question.
			Invoke("PlaySoundOnFinishedQuestion", this.audioSource.clip.length);
		}
		this.audioSource.Play();
	}

	protected GameObject InstantiateGameObject(GameObject defaultGameObject, bool addParent = true)
	{
		GameObject target = GameObject.Instantiate(defaultGameObject);
		if(addParent)
		{
			target.transform.parent = this.transform;
		}
		return target;
	}

	/// <summary>
	/// The object is named with id as text. With a collider, the required BoxCollider gets the
	/// rendered width, height 2 or the rendered height, and depth 2; centre x is half the width, so
	/// it spans rightwards from the origin, and centre y is −1/6 or −1/2 of the prefab collider's
	/// height, read before resizing. Width 4 and prefab height 0.6 give centre (2, −0.1) with
	/// increaseDragCollider.
	/// </summary>
	protected TextMesh MakeTextMesh(TextMesh tmCommmon, string text = "", int id = 0, bool hasCollider = true)
	{
		TextMesh tempTextMesh = GameObject.Instantiate(tmCommmon);
		tempTextMesh.text = text;
		tempTextMesh.name = id.ToString();
		tempTextMesh.transform.parent = this.transform;

		BoxCollider coll = tempTextMesh.GetComponent<BoxCollider>();
		if(hasCollider)
		{
			float sizeY, centerY;
			if(this.increaseDragCollider)
			{
				sizeY = 2;
				centerY = - coll.size.y/6;
			}
			else
			{
				sizeY = tempTextMesh.GetComponent<Renderer>().bounds.size.y;
				centerY = -coll.size.y/2;
			}
			coll.size = new Vector3(tempTextMesh.GetComponent<Renderer>().bounds.size.x, sizeY, Z_SIZE_COLLIDER);
			coll.center = new Vector3(coll.size.x/2, centerY, coll.center.z);
		}
		else if(coll != null)
		{
			coll.enabled = false;
		}
		return tempTextMesh;
	}

	protected void MakeMagicEffect(GameObject reference)
	{
		if(this.magicEffect != null)
		{
			this.currentMagic = InstantiateGameObject(this.magicEffect, true);
			// Moves the effect 0.2 away from zero in z, so −1 becomes −1.2 and 3 becomes 3.2; in x
			// and y it sits at the reference's x plus half width and y minus half height.
			float zMagic = reference.transform.position.z < 0 ? reference.transform.position.z - 0.2f :
				reference.transform.position.z + 0.2f;
			this.currentMagic.transform.position = new Vector3(reference.transform.position.x + reference.GetComponent<Renderer>().bounds.size.x/2,
				reference.transform.position.y - reference.GetComponent<Renderer>().bounds.size.y/2,
				zMagic);
			// Each effect is destroyed on its own delay, so a newer one cannot cut an earlier one short.
			Destroy(this.currentMagic, DELAY_DESTROY_MAGIC_EFFECT);
		}
	}

	/// <summary>
	/// Swaps the question clip for the finished clip on the same source; it is reached only through
	/// PlayQuestion's Invoke.
	/// </summary>
	private void PlaySoundOnFinishedQuestion()
	{
		if(this.audioSource != null)
		{
			this.audioSource.Stop();
			this.audioSource.clip = this.soundOnFinishedQuestion;
			this.audioSource.Play();
		}
	}

	/* Abstract methods */
	protected abstract void InteractiveControl(Ray ray);
	protected abstract void Hide();
	protected abstract void PushAction(string action = "");
	
	/* Private methods */
	protected void Failure()
	{
		// The failure clip plays at the world origin when set; FAILURE is dispatched either way.
		if(this.soundOnFailure != null)
		{
			SoundUtilities.PlayClip2D(this.soundOnFailure, Vector3.zero, 1, "TempAudio");
		}
		dispatch(FAILURE);
	}

	private void MakeTimeItems(Timer timer = null)
	{
		if(timer != null && this.hasTimer)
		{
			timer.addEventListener(FINISHED_TIME, new DataEventHandlerFunction(FinishedTime));
			timer.StartTime();
		}
	}

	/// <summary>
	/// Input stops first. Without hasImageCorrectOnFailure the screen fails and hides; with it the
	/// subclass's PushAction decides.
	/// </summary>
	private void FinishedTime(CEvent e)
	{
		this.updateEnabled = false;
		if(!this.hasImageCorrectOnFailure)
		{
			Failure();
			Hide();
		}
		else
		{
			PushAction(FINISHED_TIME);
		}
	}

	protected void KillTimer()
	{
		if(this.timer != null && this.hasTimer)
		{
			this.timer.Kill();
			this.timer.removeEventListener(FINISHED_TIME, new DataEventHandlerFunction(FinishedTime));
		}
	}

	protected void CommonHide()
	{
		// A hiding popup takes no more taps, so it cannot be hidden or closed twice.
		this.updateEnabled = false;
		KillTimer();
		
		if(this.popup != null)
		{
			VisibilityItems.HideFade(this.popup, 0.3f, 0);
		}
		if(this.closeButton != null)
		{
			VisibilityItems.HideFade(this.closeButton, 0.3f, 0);
		}
		if(this.question != null)
		{
			VisibilityItems.HideFade(this.question.gameObject, 0.3f, 0);
		}
		if(this.soundQuestionButton != null)
		{
			VisibilityItems.HideFade(this.soundQuestionButton, 0.3f, 0);
		}
		// DELAY_DESTROY of 0.5 s outlasts the 0.3 s fades, so the subclass's DestroyItems runs
		// after they end.
		Invoke("DestroyItems", DELAY_DESTROY);
	}

	protected abstract void DestroyItems();

	protected void DestroyMagicEffect()
	{
		// Only the newest effect is held here, so earlier ones rely on their own timed destroy.
		Destroy(this.currentMagic);
	}

	protected void CommonDestroy()
	{
		this.updateEnabled = false;
		if(this.question != null)
		{
			Destroy(this.question.gameObject);
		}
		Destroy(this.popup);
		Destroy(this.closeButton);
		Destroy(this.soundQuestionButton);
		// CLOSED goes out after the items are queued for destruction, before the audio is torn
		// down.
		dispatch(CLOSED);
		if(this.audioSource != null)
		{
			CancelInvoke("PlaySoundOnFinishedQuestion");
			this.audioSource.Stop();
			this.audioSource = null;
			Destroy(this.gameObject.GetComponent<AudioSource>());
		}
		// With both clips cleared, PlaySoundQuestion does nothing until MakeQuestion sets a clip
		// again, and a new AudioSource is then added.
		this.soundQuestion = this.soundOnFinishedQuestion = null;
	}
}
