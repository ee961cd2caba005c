/*
 * Drives an instructions screen: Start wraps the instruction text into lines, sizes its scroll
 * range from an added collider and picks an audio clip by language, then Update polls taps on two
 * buttons, advances any page transition and moves the text. Until a drag starting on the current
 * screen is detected, the text auto-scrolls slowly. After that it only moves by the finger, then
 * coasts with decaying speed once released. When it ends outside its ScrollBounds it springs back.
 * OnDrag feeds the shared touch position, time and speed fields that UpdateInertialState reads,
 * and it also calls UpdateInertialState, so the text follows the finger during the drag.
 */
using UnityEngine;
using System;

public class MenuInstructions : MonoBehaviour
{
	/// <summary>
	/// Pages indexed by mCurrIndex; mScreenPosition0/1 and mScrollBounds are kept parallel to this
	/// array.
	/// </summary>
	public GameObject[] Screens;
	public GameObject Background;

	/// <summary>
	/// World units every screen shifts on one page step; with 40, a screen at x 40 ends at x 0
	/// after stepping right.
	/// </summary>
	public float ScreenOffset = 40.0f;

	public GUITexture ButtonHome;
	public GUITexture ButtonNav;

	public GUIText TextVideo;
	public GUIText TextBack;

	public enum ControlState
	{
		Disabled = 0,
		Enabled
	};

	public enum PagerState
	{
		Idle = 0,
		TransitionLeft,
		TransitionRight
	};

	private enum OverScroll
	{
		None = 0,
		Top,
		Bottom
	};

	private PagerState mCurrPagerState = PagerState.Idle;
	private PagerState mPrevPagerState = PagerState.Idle;
	/// <summary>
	/// Seconds for one auto-scroll pass from mScrollPosY0 to mScrollPosY1; this array and
	/// mCurrScrollTime only have index 0.
	/// </summary>
	public float[] ScrollTime = { 60.0f };
	private float[] mCurrScrollTime = new float[1];
	private float[] mScrollPosY0;
	private float[] mScrollPosY1;

	private Vector3[] mScreenPosition0;
	private Vector3[] mScreenPosition1;

	private Vector3 mBackgroundPosition0 = new Vector3();
	private Vector3 mBackgroundPosition1 = new Vector3();

	public GameObject[] BackgroundOccluders;

	public TextMesh TextInstructions;
	public Transform MobileTexturePrefab;

	public int TextInstructionsParagraphWidthInChars = 35;

	/// <summary>
	/// Seconds elapsed in the current page transition, compared against TRANSITION_DURATION.
	/// </summary>
	private float mPagerTimer = 0.0f;
	private int mCurrIndex, mNextIndex;
	/// <summary>
	/// Touch positions are screen pixels; speeds are world units per second after
	/// mPixelToWorldRatio is applied.
	/// </summary>
	private float mCurrTouchPosY, mPrevTouchPosY, mCurrTouchSpeedY, mPrevTouchSpeedY;
	private float mPrevTime, mCurrTime;
	private bool mNavigationEnabled = true;
	/// <summary>
	/// mTouchDetected is only ever set to true, so once a drag has started on the current screen,
	/// auto-scroll stops for the rest of this component's life.
	/// </summary>
	private bool mTouchInProgress = false, mTouchReleased = false, mTouchDetected = false;
	private float mPixelToWorldRatio = 0.1f;

	private OverScroll mPrevOverscroll = OverScroll.None;
	private OverScroll mCurrOverscroll = OverScroll.None;
	private TextMesh mCurrText;

	/// <summary>
	/// Local-space targets the text eases to when it springs back from overscroll.
	/// </summary>
	private Vector3 mOverscrollTop;
	private Vector3 mOverscrollBottom;

	private float mOverscrollTime = 0.0f;

	private readonly float TRANSITION_DURATION = 0.667f;
	private static readonly float OVERSCROLL_TIME = 0.3f;
	private readonly float PARALLAX_EFFECT;

	private int mLang = 0;
	public AudioClip[] FinalClips;
	private AudioSource mAudioSource;
	private FenteVioManager manager;
	private GameObject[] mScrollBounds;
	private GameObject mMusic;
	private bool mIsMusicOn;


	public string HowItWorksString;

	private static readonly char[] space = new char[]{' ', '\t'};
	private static readonly char[] natural_stops = new char[]{'.', ','};
	private static readonly int MAX_LOOKFOR_CHARS = 8;
	/// <summary>
	/// Clamp on scroll speed in world units per second; a fortieth of it (0.175) is where coasting
	/// stops.
	/// </summary>
	private static readonly float MAX_SPD = 7.0f;

	private void Awake()
	{
		// Fetched in Awake so that Start and Update can rely on it.
		manager = FenteVioManager.Instance;
		SCTextUI.Instance.SetLocalizedText (SCTextUI.TextProfile.Instructions);
	}

	// Use this for initialization
	private void Start ()
	{
		manager.SetButtonClickSound ();

		mCurrPagerState = mPrevPagerState = PagerState.Idle;
		mScreenPosition0 = new Vector3[Screens.Length];
		mScreenPosition1 = new Vector3[Screens.Length];

		SetScrollBounds ();

		// The source string is cleared once it has been wrapped; only the formatted text is kept.
		TextInstructions.text = performTextFormatting(HowItWorksString, TextInstructionsParagraphWidthInChars);
		HowItWorksString = null;

		// The collider's bounds give the text's height, which the scroll range and the overscroll
		// checks read.
		TextInstructions.gameObject.AddComponent<BoxCollider>();

		mScrollPosY0 = new float[]{-7.0f};
		// End of the auto-scroll: text height minus half the start value; with a height of 20, 20
		// - (-7/2) = 23.5.
		mScrollPosY1 = new float[]{
			TextInstructions.GetComponent<Collider>().bounds.size.y - mScrollPosY0[0]/2.0f
		};

		// World units per screen pixel for an orthographic camera; size 5 and height 1000 give 10
		// / 1000 = 0.01.
		mPixelToWorldRatio = 2.0f * Camera.main.orthographicSize / Camera.main.pixelHeight;

		mMusic = GameObject.Find ("UI_TaleMusic");
		// Captured here so setOnMusic can restore the music state when leaving.
		mIsMusicOn = manager.Music == FenteVioManager.MusicMode.MusicOn ? true : false;
		
		// Maps the language to a FinalClips index: Spanish 0, English and anything unlisted 1,
		// French 2, so FinalClips needs at least three entries.
		switch (manager.GetLanguage())
		{
		case FenteVioManager.Language.English:
		default:
			mLang = 1;
			break;
		case FenteVioManager.Language.French:
			mLang = 2;
			break;
		case FenteVioManager.Language.Spanish:
			mLang = 0;
			break;
			
		}

		mAudioSource = this.gameObject.AddComponent<AudioSource>();
		mAudioSource.clip = FinalClips[mLang];
	}

	/**
	 * set Collider Scroll's
	 */
	private void SetScrollBounds () {
		// An entry is null when its screen has no collider or when no child path
		// "ScreenName/ScrollBounds" is found; UpdateInertialState skips bounds checks for null
		// entries.
		mScrollBounds = new GameObject[Screens.Length];
		for(int i = 0; i < Screens.Length; i++) {
			if(Screens[i].GetComponent<Collider>() != null)
				mScrollBounds[i] = GameObject.Find(Screens[i].name + "/ScrollBounds");
			else
				mScrollBounds[i] = null;
		}
	}

	/// <summary>
	/// Inserts line breaks once a line reaches maxWidth characters. Within MAX_LOOKFOR_CHARS it
	/// prefers whitespace behind, then whitespace ahead, then a '.' or ',' behind, then one ahead,
	/// and otherwise breaks hard. Existing '\n' characters reset the count, and null or empty input
	/// is returned unchanged.
	/// </summary>
	private string performTextFormatting(string currText, int maxWidth)
	{
		if (currText != null && currText.Length > 0)
		{
			int pos = 0;
			int currLineWidth = 0;

			while (pos < currText.Length)
			{
				if (currText[pos] == '\n')
				{
					currLineWidth = 0;
				}
				else if (currLineWidth >= maxWidth)
				{
					// check if there is a 'nice' spot to split, i.e. a space, then a period, followed by, otherwise,
					// a split is applied
					
					int lookahead = 0;
					int lookback = 0;
					
					// Reversing the text before pos lets IndexOfAny measure the distance back from
					// pos; a hit at k means the character at pos-1-k matched.
					char[] tempArray = currText.Substring(0, pos).ToCharArray();
					Array.Reverse(tempArray);
					string reverse_currText = new string(tempArray);
					string currText_substring = currText.Substring(pos, currText.Length-pos);
					
					if ((lookback = reverse_currText.IndexOfAny(space)) >= 0 && lookback <= MAX_LOOKFOR_CHARS)
					{
						// Inserting at pos-k puts the break just after the space behind; for "ab
						// cdef" with width 5, at pos 5 the reversed "dc ba" finds the space at 2,
						// giving "ab \ncdef".
						currText = currText.Insert(pos - lookback, "\n");
					}
					else if ((lookahead = currText_substring.IndexOfAny(space)) >= 0 && lookahead <= MAX_LOOKFOR_CHARS)
					{
						// Breaks just before the space ahead; for "hello world" with width 5, the
						// space is at offset 0, giving "hello\n world".
						currText = currText.Insert(pos + lookahead, "\n");
					}
					else if ((lookback = reverse_currText.IndexOfAny(natural_stops)) >= 0 && lookback <= MAX_LOOKFOR_CHARS)
					{
						currText = currText.Insert(pos - lookback, "\n");
					}
					else if ((lookahead = currText_substring.IndexOfAny(natural_stops)) >= 0 && lookahead <= MAX_LOOKFOR_CHARS)
					{
						// The +1 puts the break after the '.' or ',' so the punctuation stays on
						// the current line.
						currText = currText.Insert(pos + lookahead + 1, "\n");
					}
					else
					{
						currText = currText.Insert(pos, "\n");
					}
					
					currLineWidth = -1;
					// With the pos-- and -1 here, the increments below leave pos at the same index
					// and the count at 0. When the break lands earlier, characters between it and
					// pos are not counted toward the new line.
					pos--;
				}	
				
				pos++;
				currLineWidth++;
			}
		}
		
		return currText;

	}

	/// <summary>
	/// Home is checked first and wins when both are hit; the nav button only reacts while its
	/// GameObject is active.
	/// </summary>
	private void ButtonControl(Vector3 position)
	{
		if ((ButtonHome != null) && (ButtonHome.HitTest(position))) {
			manager.PlayButtonClickSound ();
			// Turning navigation off stops Update from handling further input, paging and
			// scrolling while the fade and scene load run.
			mNavigationEnabled = false;
			setOnMusic();
			VisibilityItems.HideFade(ButtonHome.gameObject, FenteVioManager.FadeTransitionTime, 0f);
			// Invoke looks the method up by name, so renaming LoadChooseInfo breaks the delayed
			// scene load.
			Invoke("LoadChooseInfo", FenteVioManager.FadeTransitionTime);
			
		}else if ((ButtonNav.gameObject.activeSelf) && (ButtonNav.HitTest(position))) {

			manager.PlayButtonClickSound ();
			
			string url;

			// Chooses the video URL by the language's integer value; 1 and 6 share one, 5 has its
			// own, and 0 or any other value gets the default.
			switch ((int)manager.GetLanguage ()) {
			case 0:
			default:
				url = "https://www.youtube.com/watch?v=932gxEw2ddA";
				break;
			case 1:
			case 6:
				url = "https://www.youtube.com/watch?v=wlzB2-NuXro";
				break;
			case 5:
				url = "https://www.youtube.com/watch?v=kUEUcaxBGsU";
				break;
			}

			Application.OpenURL (url);
		}
	}

	private void LoadChooseInfo()
	{
		Application.LoadLevel (manager.Descriptor.LevelChooseInfo);

	}

	// Update is called once per frame
	private void Update () {
		if (mNavigationEnabled) {
			// Check if the user hit any of the buttons
			if(manager != null) {
				if (manager.IsTouchDevice && Input.touchCount > 0) {
					Touch touch = Input.touches[0];
						
					if (touch.phase == TouchPhase.Ended) {				
						ButtonControl(touch.position);	
					}
				}
				else if (!manager.IsTouchDevice && Input.GetMouseButtonUp(0)) {
					ButtonControl(Input.mousePosition);
				}
			}

			// pager logic
			if(mCurrPagerState != mPrevPagerState) {
				mPrevPagerState = mCurrPagerState;
				SetPagerState();
			}
			UpdatePagerState();

			// Auto-scroll only runs before any drag has been detected; after that, the text moves
			// only by coasting once a drag ends.
			if(!mTouchDetected) {
				UpdateScroll();
			} else if(mTouchReleased) {
				UpdateInertialState();
			}

			if(mPrevOverscroll != mCurrOverscroll) {
				mPrevOverscroll = mCurrOverscroll;
			}

			// The spring-back runs every frame until UpdateOverScroll clears the state or a new
			// drag cancels it.
			if(mCurrOverscroll != OverScroll.None) {
				UpdateOverScroll();
			}
		}
	}

	private void UpdatePagerState() {
		switch(mCurrPagerState) {
		case PagerState.Idle:
			break;
		default:
			UpdatePageTransition();
			break;
		}
	}

	/// <summary>
	/// Re-applies the music mode and the menu volume from SLTaleMusic, only when music was on at
	/// Start.
	/// </summary>
	private void setOnMusic() {
		if (mIsMusicOn == true) {
			manager.Music = FenteVioManager.MusicMode.MusicOn;
			mMusic.GetComponent<AudioSource>().volume = mMusic.GetComponent<SLTaleMusic>().menuVolume;
		}
	}

	/// <summary>
	/// Squaring the progress gives an ease-in: at 0.333 s, delta is 0.5 and objects have covered
	/// 25% of the way. The final branch snaps to the exact targets and commits the index.
	/// </summary>
	private void UpdatePageTransition() {
		if(mPagerTimer < TRANSITION_DURATION) {
			float delta = mPagerTimer / TRANSITION_DURATION;
			for(int i=0; i<Screens.Length; i++) {
				Screens[i].transform.position = Vector3.Lerp(mScreenPosition0[i], mScreenPosition1[i], delta*delta);
			}
			Background.transform.position = Vector3.Lerp(mBackgroundPosition0, mBackgroundPosition1, delta*delta);
			mPagerTimer += Time.deltaTime;

			if(mNextIndex < 2) {
				foreach (GameObject bgO in BackgroundOccluders)
				{
					bgO.SetActive(true);
				}
				
			}
		} else {
			mCurrPagerState = PagerState.Idle;
			mCurrIndex = mNextIndex;

			for(int i=0; i<Screens.Length; i++) {
				Screens[i].transform.position = mScreenPosition1[i];
			}
			Background.transform.position = mBackgroundPosition1;

			foreach (GameObject bgO in BackgroundOccluders)
			{
				// After the transition, the occluders stay visible only on the first two pages.
				bgO.SetActive(mCurrIndex < 2);
			}
		}
	}

	/// <summary>
	/// While dragging, moves the text by the finger's world delta and records the speed, clamped to
	/// ±7. After release, it moves by speed times frame time and multiplies the speed by 0.85 on
	/// every call. From 7 it stops after about 23 calls, when 7 × 0.85^n drops below 0.175. Either
	/// way it then compares the text against the current screen's bounds to start a spring-back.
	/// </summary>
	private void UpdateInertialState() {
		TextMesh toScroll = null;

		// INERTIAL
		if(mTouchInProgress) {
			// cancel overScroll when new drag is detected
			mCurrOverscroll = OverScroll.None;			

			float deltaY = ((mCurrTouchPosY - mPrevTouchPosY) * mPixelToWorldRatio);
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			// The time gap is never zero here because OnDrag replaces a zero previous time with
			// one frame earlier.
			mCurrTouchSpeedY = deltaY/(mCurrTime-mPrevTime);

			float maxY = MAX_SPD;
			if(mCurrTouchSpeedY > maxY) {
				mCurrTouchSpeedY = maxY;
			} else if(mCurrTouchSpeedY < -maxY) {
				mCurrTouchSpeedY = -maxY;	
			}
			toScroll = TextInstructions;

			Vector3 pos = toScroll.transform.localPosition;
			Vector3 finalPos = new Vector3(pos.x, pos.y + (deltaY), pos.z);
			toScroll.transform.localPosition = finalPos;

		} else if(mTouchReleased) {

			float position = mCurrTouchSpeedY * Time.deltaTime;
			toScroll = TextInstructions;

			Vector3 pos = toScroll.transform.localPosition;
			toScroll.transform.localPosition = new Vector3(pos.x, pos.y + position, pos.z);
			
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			mCurrTouchSpeedY *= .85f;
			
			if(Math.Abs(mCurrTouchSpeedY) < MAX_SPD/40f) {
				mCurrTouchSpeedY = mPrevTouchSpeedY = 0;
				mTouchReleased = false;
				mPrevTime = mCurrTime = 0;
			}
		}

		// Edges are in world space; the text's transform y is taken as its top edge and its
		// collider height gives the bottom.
		GameObject bounds = mScrollBounds[mCurrIndex];
		if(toScroll != null && bounds != null) {
			mCurrText = toScroll;

			float extents = (mCurrText.GetComponent<Collider>().bounds.size.y)/2;
			float scrollTop = mCurrText.transform.position.y;
			float scrollBottom = scrollTop - (2*extents);

			float bounds_extents = (bounds.GetComponent<Collider>().bounds.size.y)/2;
			float boundsTop = bounds.transform.position.y + bounds_extents;
			float boundsBottom = bounds.transform.position.y - bounds_extents;

			// top
			if((scrollTop >= boundsTop && scrollBottom <= boundsBottom) || (scrollTop <= boundsTop && scrollBottom >= boundsBottom)) {
				mCurrOverscroll = OverScroll.None;
				
			} else if(scrollTop > boundsTop && scrollBottom > boundsBottom) {

				// Zeroing the speeds ends coasting so the spring-back alone moves the text. The
				// guard fixes the target once per overscroll.
				if(mCurrOverscroll == OverScroll.None) {
					mCurrTouchSpeedY = mPrevTouchSpeedY = 0;
					mOverscrollTime = 0;
					
					mCurrOverscroll = OverScroll.Top;

					float distance = 0f;
					// A text shorter than the bounds realigns its top edge; a taller one realigns
					// its bottom. With bounds 10 to -10 and a 30-tall text from 25 to -5, the
					// distance is -5 - (-10) = 5, so it moves down by 5.
					if(mCurrText.GetComponent<Collider>().bounds.size.y <= bounds.GetComponent<Collider>().bounds.size.y)
					{
						distance = (scrollTop - boundsTop);
					}
					else
					{
						distance = ( scrollBottom - boundsBottom );
					}

					mOverscrollTop = new Vector3(mCurrText.transform.localPosition.x, mCurrText.transform.localPosition.y - distance, mCurrText.transform.localPosition.z);


				}
			}
			// bottom
			else if(scrollBottom < boundsBottom && scrollTop < boundsTop && mCurrOverscroll == OverScroll.None) {

				mCurrTouchSpeedY = mPrevTouchSpeedY = 0;
				mOverscrollTime = 0;
				
				mCurrOverscroll = OverScroll.Bottom;

				float distance = 0f;
				// Mirrors the top case: a short text realigns its bottom edge, a tall one its top,
				// moving the text up by the gap.
				if(mCurrText.GetComponent<Collider>().bounds.size.y <= bounds.GetComponent<Collider>().bounds.size.y)
				{
					distance = ( boundsBottom - scrollBottom );
				}
				else
				{
					distance = ( boundsTop - scrollTop );
				}
				
				mOverscrollBottom = new Vector3(mCurrText.transform.localPosition.x, mCurrText.transform.localPosition.y + distance, mCurrText.transform.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Each frame lerps from the current position toward the target with a factor that grows to 1
	/// over 0.3 s, so the motion slows as it closes in; at the end it snaps and clears the state.
	/// </summary>
	private void UpdateOverScroll() {
		switch(mCurrOverscroll) {
		case OverScroll.Top:
			if(mOverscrollTime < OVERSCROLL_TIME) {
				mCurrText.transform.localPosition = Vector3.Lerp(mCurrText.transform.localPosition, mOverscrollTop, mOverscrollTime / OVERSCROLL_TIME);
				mOverscrollTime += Time.deltaTime;
			} else {
				mCurrText.transform.localPosition = mOverscrollTop;
				mCurrOverscroll = OverScroll.None;
			}
			break;
		case OverScroll.Bottom:
			if(mOverscrollTime < OVERSCROLL_TIME) {
				mCurrText.transform.localPosition = Vector3.Lerp(mCurrText.transform.localPosition, mOverscrollBottom, mOverscrollTime / OVERSCROLL_TIME);
				mOverscrollTime += Time.deltaTime;
			} else {
				mCurrText.transform.localPosition = mOverscrollBottom;
				mCurrOverscroll = OverScroll.None;
			}
			break;
		}
	}

	/// <summary>
	/// Records the time and y of every drag sample, then updates the flags by gesture state. A zero
	/// previous time or position is treated as the first sample, so the first delta is zero and its
	/// time gap is one frame.
	/// </summary>
	private void OnDrag (DragGesture gesture) {
		mPrevTime = mCurrTime;
		mCurrTime = Time.time;

		mPrevTouchPosY = mCurrTouchPosY;
		mCurrTouchPosY = gesture.Position.y;

		if(mPrevTime == 0) {
			mPrevTime = mCurrTime - Time.deltaTime;
		}
		if(mPrevTouchPosY == 0) {
			mPrevTouchPosY = mCurrTouchPosY;
		}

		switch (gesture.State) {
		case GestureRecognitionState.Ready:
			break;
		case GestureRecognitionState.Failed:
		case GestureRecognitionState.Ended:
			// On release, the speed reverts to the previous sample's value, which
			// UpdateInertialState then lets coast.
			if(mTouchInProgress && !mTouchReleased)
		{
				mTouchReleased = true;
				mTouchInProgress = false;
				mCurrTouchSpeedY = mPrevTouchSpeedY;
			}
			break;
		case GestureRecognitionState.InProgress:
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			// Speed from this sample alone; when a drag is in progress, UpdateInertialState
			// recomputes it from the stored times.
			mCurrTouchSpeedY = (mCurrTouchPosY - mPrevTouchPosY)*mPixelToWorldRatio/Time.deltaTime;
			
			float maxY = MAX_SPD;
			if(mCurrTouchSpeedY > maxY) {
				mCurrTouchSpeedY = maxY;
			} else if(mCurrTouchSpeedY < -maxY) {
				mCurrTouchSpeedY = -maxY;			
			}

			break;
		// A drag only counts when a ray from the pointer, or the first touch on touch devices,
		// hits the current screen's own collider.
		case GestureRecognitionState.Started:
			RaycastHit hit;
			Ray ray;
			
			if (manager.IsTouchDevice) {
				ray = Camera.main.ScreenPointToRay (Input.touches[0].position);
			}
			else {
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			}

			mTouchInProgress = Physics.Raycast(ray, out hit) && 
				hit.collider == Screens[mCurrIndex].GetComponent<Collider>();

			mCurrTouchSpeedY = 0;
			mPrevTouchSpeedY = 0;
			mPrevTouchPosY = mCurrTouchPosY;

			if(mTouchInProgress) {
				mTouchDetected = true;
				mTouchReleased = false;
			}
			else
				mTouchReleased = false;
			break;
		}

		UpdateInertialState();
	}

	/// <summary>
	/// Both directions use a 0.33 s fade through the control's SCFade component.
	/// </summary>
	private void SetControlState(GameObject control, ControlState state) {
		switch(state) {
		case ControlState.Disabled:
			control.GetComponent<SCFade>().StartFadeOut(0.33f);
			break;
		case ControlState.Enabled:
			control.GetComponent<SCFade>().StartFadeIn(0.33f);
			break;
		}
	}

	private void UpdateScroll() {
		if(mCurrIndex == 0) {
			UpdateScroll(0);
		}
	}

	/// <summary>
	/// Moves the text linearly from Y0 to Y1 over ScrollTime seconds, then snaps it to the end and
	/// resets the timer, so the next frame starts again from Y0. With 60 s, -7 and 23.5, at 30 s it
	/// sits at 8.25.
	/// </summary>
	private void UpdateScroll (int index) {
		TextMesh toScroll = TextInstructions;
		
		Vector3 finalPos = new Vector3(0, mScrollPosY1[index], -1);
		if(mCurrScrollTime[index] < ScrollTime[index]) {
			
			float delta = mCurrScrollTime[index] / ScrollTime[index];
			Vector3 p = new Vector3(0,
			                        mScrollPosY0[index],
			                        toScroll.transform.localPosition.z);
			toScroll.transform.localPosition = Vector3.Lerp(p,
			                                                finalPos,
			                                                delta);

			mCurrScrollTime[index] += Time.deltaTime;
		} else {
			toScroll.transform.localPosition = finalPos;
			mCurrScrollTime[index] = 0;
		}
	}

	/// <summary>
	/// For a step, the start and target positions of every screen and of the background are
	/// captured, and UpdatePageTransition then interpolates between them. A step past either end
	/// cancels back to Idle without moving anything.
	/// </summary>
	private void SetPagerState() {
		switch(mCurrPagerState) {
		case PagerState.Idle:
			// enable control
			SetControlState(ButtonNav.gameObject,
			                ControlState.Enabled);

			mPagerTimer = 0.0f;
			mCurrIndex = mNextIndex;
			break;
		case PagerState.TransitionRight:
			mPagerTimer = 0.0f;
			mNextIndex = mCurrIndex + 1;

			if(mNextIndex > Screens.Length-1) {
				mCurrPagerState = PagerState.Idle;
				mNextIndex = mCurrIndex;
			} else {
				
				for(int i=0; i<Screens.Length; i++)
				{
					Vector3 currPos = Screens[i].transform.position;
					mScreenPosition0[i] = new Vector3(currPos.x, currPos.y, currPos.z);
					// Stepping right shifts every screen left by ScreenOffset, so the next page
					// takes the current one's place.
					mScreenPosition1[i] = new Vector3(currPos.x - (1*ScreenOffset), currPos.y, currPos.z);
				}

				mBackgroundPosition0 = new Vector3(-mCurrIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
				mBackgroundPosition1 = new Vector3(-mNextIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
			}

			break;
		case PagerState.TransitionLeft:
			mPagerTimer = 0.0f;
			mNextIndex = mCurrIndex - 1;
			
			if(mNextIndex < 0) {
				mCurrPagerState = PagerState.Idle;
				mNextIndex = mCurrIndex;
			} else {
				
				for(int i=0; i<Screens.Length; i++) {
					Vector3 currPos = Screens[i].transform.position;
					mScreenPosition0[i] = new Vector3(currPos.x, currPos.y, currPos.z);
					mScreenPosition1[i] = new Vector3(currPos.x + (1*ScreenOffset), currPos.y, currPos.z);
				}
				mBackgroundPosition0 = new Vector3(-mCurrIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
				mBackgroundPosition1 = new Vector3(-mNextIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
			}
			break;
		}
	}

}
