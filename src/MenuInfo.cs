/*
 * Runs an info and credits scene that pages horizontally between Screens, auto-scrolls
 * word-wrapped credits text, and lets the user drag that text with inertia and a spring-back past
 * its ScrollBounds. Start wraps and measures the text and places the portraits. Each Update
 * handles the close button, re-runs SetPagerState when the pager state changed, then advances the
 * page tween and either auto-scroll or inertia. OnDrag writes touch positions, times and flags
 * into shared fields that UpdateInertialState reads. Once a drag that starts on the current screen
 * is detected, auto-scroll stops running for the rest of the scene.
 */
using UnityEngine;

public class MenuInfo : MonoBehaviour
{

#region ENUMS
	/// <summary>
	/// Update compares the current and previous values so SetPagerState runs once per change.
	/// </summary>
	public enum PagerState
	{
		Idle,
		TransitionLeft,
		TransitionRight
	}
	
	public enum ControlState
	{
		Disabled,
		Enabled
	}
	
	/// <summary>
	/// Which edge of the scroll bounds the credits text has been dragged past.
	/// </summary>
	private enum OverScroll
	{
		None,
		Top,
		Bottom
	}
#endregion

#region FIELDS
	public bool UsesWriterPortrait;
	public float[] WriterImgOffset;
	public bool UsesIllustratorPortrait;
	public float[] IllustratorImgOffset;
	
	public GameObject[] Screens;
	public float ScreenOffset = 40;
	/// <summary>
	/// Index matches Screens; an entry is null when that screen has no collider.
	/// </summary>
	private GameObject[] mScrollBounds;
	
	public GameObject Background;
	public GUITexture ButtonClose;
	public TextMesh TextCredits;
	public int TextCreditsParagraphWidthInChars = 40;
	/// <summary>
	/// Seconds for one full auto-scroll pass, per screen index; index 1 never scrolls because
	/// UpdateScroll(1) returns early.
	/// </summary>
	public float[] ScrollTime = { 60f, 60f };
	/// <summary>
	/// Start and end local Y of the auto-scroll, per screen index.
	/// </summary>
	private float[] mScrollPosY0;
	private float[] mScrollPosY1;
	private float[] mCurrScrollTime = new float[2];
	
	private readonly float PARALLAX_EFFECT;
	readonly float TRANSITION_DURATION = 0.667f;
	
	private bool mNavigationEnabled = true;
	
	
	private float mPagerTimer;
	private int mCurrIndex;
	private int mNextIndex;
	private Vector3[] mScreenPosition0;
	private Vector3[] mScreenPosition1;
	private Vector3 mBackgroundPosition0;
	private Vector3 mBackgroundPosition1;
	private ControlState mButtonLeftCurrState;
	private ControlState mButtonLeftPrevState;
	private ControlState mButtonRightCurrState;
	private ControlState mButtonRightPrevState;
	private PagerState mCurrPagerState;
	private PagerState mPrevPagerState;
	
	public GameObject[] BackgroundOccluders;
	public string CreditsString;
	
	
	private FenteVioManager manager;
	
	private float mPixelToWorldRatio = 0.1f;
	
	private static readonly char[] space = new char[] { ' ', '\t' };
	private static readonly char[] natural_stops = new char[] { '.', ',' };
	/// <summary>
	/// How many characters the word wrap searches back or forward for a break before cutting the
	/// line hard.
	/// </summary>
	private static readonly int MAX_LOOKFOR_CHARS = 8;
	
	/// <summary>
	/// Drag speed clamp in world units per second; inertia stops once speed falls below MAX_SPD /
	/// 40 = 0.175.
	/// </summary>
	private static readonly float MAX_SPD = 7f;
	
	//VARIABLES FOR CREDITS TEXT
	private float mPrevTouchPosY;
	private float mCurrTouchPosY;
	private float mCurrTouchSpeedY;
	private float mPrevTouchSpeedY;
	private float mPrevTime;
	private float mCurrTime;
	private bool mTouchInProgress;
	private bool mTouchReleased;
	private bool mTouchDetected;
	
	private static readonly float OVERSCROLL_TIME = 0.3f;
	
	private OverScroll mPrevOverscroll;
	private OverScroll mCurrOverscroll;
	private TextMesh mCurrText;
	private float mOverscrollTime;
	/// <summary>
	/// Fixed spring-back targets, set once when an overscroll begins.
	/// </summary>
	private Vector3 mOverscrollTop;
	private Vector3 mOverscrollBottom;
#endregion
	
#region INTERNAL
	void Awake()
	{
		manager = FenteVioManager.Instance;
		
		SCTextUI.Instance.SetLocalizedText(SCTextUI.TextProfile.Info);
	}
	
	// Use this for initialization
	void Start ()
	{
		manager.SetButtonClickSound();
		mCurrPagerState = mPrevPagerState = PagerState.Idle;
		mButtonLeftPrevState = mButtonLeftCurrState = ControlState.Disabled;
		mButtonRightPrevState = mButtonRightCurrState = ControlState.Disabled;
		
		mScreenPosition0 = new Vector3[Screens.Length];
		mScreenPosition1 = new Vector3[Screens.Length];
		
		// mScreenPosition0/1 must be allocated first, since a transition state writes into them.
		SetPagerState();
		SetScrollBounds();
		
		TextCredits.text = performTextFormatting(CreditsString, TextCreditsParagraphWidthInChars);
		CreditsString = null;
		// The collider's bounds give the text height used for the scroll range and the overscroll
		// edge checks.
		TextCredits.gameObject.AddComponent<BoxCollider>();
		
		mScrollPosY0 = new float[] { -7f, -7f };
		mScrollPosY1 = new float[2];
		
		// End Y is text height + 3.5; e.g. text 50 units tall scrolls from -7 to 53.5.
		mScrollPosY1[0] = TextCredits.GetComponent<Collider>().bounds.size.y - mScrollPosY0[0] / 2f;
		
		GameObject spritePrefIllustrator = GameObject.Find("SpriteIllustrator");
		GameObject spritePrefWriter = GameObject.Find("SpriteWriter");
		
		// World units per screen pixel for an orthographic camera; e.g. size 5 at 1000 px gives 10
		// / 1000 = 0.01.
		mPixelToWorldRatio = 2f * Camera.main.orthographicSize / Camera.main.pixelHeight;
		
		if(UsesIllustratorPortrait)
		{
			SetSprite(spritePrefIllustrator, IllustratorImgOffset, TextCredits.lineSpacing);
		}
		else if(spritePrefIllustrator != null)
		{
			Destroy(spritePrefIllustrator);
		}
		
		if(UsesWriterPortrait)
		{
			SetSprite(spritePrefWriter, WriterImgOffset, TextCredits.lineSpacing);
		}
		else if(spritePrefWriter != null)
		{
			Destroy(spritePrefWriter);
		}
	}
	
	/// <summary>
	/// Moves a portrait down by offset[language] text lines; e.g. offset 4 with lineSpacing 1
	/// lowers it 4 units.
	/// </summary>
	private void SetSprite(GameObject sprite, float[] offset, float dy)
	{
		// Index into the offset array: Spanish 0, English 1, French 2, and 1 for any other
		// language, so the array needs three entries when French is active.
		int language = 1;
		
		switch(manager.GetLanguage())
		{
			case FenteVioManager.Language.English:
				language = 1;
				break;
			case FenteVioManager.Language.French:
				language = 2;
				break;
			case FenteVioManager.Language.Spanish:
				language = 0;
				break;
		}
		
		sprite.transform.localPosition = new Vector3(	sprite.transform.localPosition.x,
														sprite.transform.localPosition.y - offset[language] * dy,
														sprite.transform.localPosition.z);
	}
	
	private void SetScrollBounds ()
	{
		mScrollBounds = new GameObject[Screens.Length];
		for(int i = 0; i < Screens.Length; i++)
		{
			if(Screens[i].GetComponent<Collider>() != null)
			{
				// Finds a child named ScrollBounds under the object carrying the screen's name.
				mScrollBounds[i] = GameObject.Find(Screens[i].name + "/ScrollBounds");
			}
			else
			{
				mScrollBounds[i] = null;
			}
		}
	}
	
	/// <summary>
	/// Walks the text counting characters since the last newline; at maxWidth it inserts a newline
	/// at the nearest space within 8 characters back, else forward, else at a period or comma, else
	/// right there. Null or empty text comes back unchanged. E.g. width 10 on "hello world": at
	/// index 10 the space sits 4 characters back, so the break goes before "world".
	/// </summary>
	private string performTextFormatting (string currText, int maxWidth)
	{
		if(currText != null && currText.Length > 0)
		{
			int currTextIndex = 0, numOfCharsInLine = 0;
			
			while(currTextIndex < currText.Length)
			{
				if(currText[currTextIndex] == '\n')
				{
					numOfCharsInLine = 0;
				}
				else if(numOfCharsInLine >= maxWidth)
				{
					int lookback = 0, lookahead = 0;
					// Reversing the prefix lets IndexOfAny return the distance back from the
					// current position.
					char[] reverse = currText.Substring (0, currTextIndex).ToCharArray ();
					System.Array.Reverse (reverse);
					string reversed_str = new string (reverse), forward_str = currText.Substring (currTextIndex, currText.Length - currTextIndex);
				
					if((lookback = reversed_str.IndexOfAny (space)) >= 0 && lookback <= MAX_LOOKFOR_CHARS)
					{
						// Inserting after the found space keeps the space at the end of the
						// earlier line.
						currText = currText.Insert(currTextIndex - lookback, "\n");			
					}
					else if((lookahead = forward_str.IndexOfAny (space)) >= 0 && lookahead <= MAX_LOOKFOR_CHARS)
					{
						currText = currText.Insert(currTextIndex + lookahead, "\n");
					}
					else if ((lookback = reversed_str.IndexOfAny (natural_stops)) >= 0 && lookback <= MAX_LOOKFOR_CHARS)
					{
						currText = currText.Insert(currTextIndex - lookback, "\n");
					}
					else if((lookahead = forward_str.IndexOfAny (natural_stops)) >= 0 && lookahead <= MAX_LOOKFOR_CHARS)
					{
						// The +1 puts the break after the period or comma rather than before it.
						currText = currText.Insert(currTextIndex + lookahead + 1, "\n");
					}
					else
					{
						currText = currText.Insert(currTextIndex, "\n");
					}
				
					// With the index stepped back, the loop's increments resume at the same index
					// with the count at zero.
					numOfCharsInLine = -1;
					currTextIndex--;
				}
			
				currTextIndex++;
				numOfCharsInLine++;	
			}
		}
		
		return currText;
	}
	
	/// <summary>
	/// Uses GUITexture.HitTest with a screen position; on a hit it blocks further navigation, fades
	/// the button, then loads the next level once the fade time has passed.
	/// </summary>
	private void ButtonControl(Vector3 position)
	{
		if(ButtonClose != null && ButtonClose.HitTest (position))
		{
			manager.PlayButtonClickSound();
			mNavigationEnabled = false;
			VisibilityItems.HideFade(ButtonClose.gameObject, FenteVioManager.FadeTransitionTime, 0f);
			// Invoke looks the method up by name, so renaming LoadChooseInfo breaks this call.
			Invoke("LoadChooseInfo", FenteVioManager.FadeTransitionTime);
		}
	}
	
	void LoadChooseInfo ()
	{
		Application.LoadLevel (manager.Descriptor.LevelChooseInfo);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!mNavigationEnabled)
		{
			return;
		}
		
		// Only the first touch is checked, and only in its Ended phase; with a mouse, only on
		// release of the left button.
		if (manager.IsTouchDevice && Input.touchCount > 0) 
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended)
			{
				ButtonControl (touch.position);
			}
		} 
		else if (!manager.IsTouchDevice && Input.GetMouseButtonUp (0)) 
		{
			ButtonControl (Input.mousePosition);
		}
		
		if(mCurrPagerState != mPrevPagerState)
		{
			mPrevPagerState = mCurrPagerState;
			SetPagerState();
		}
		
		// Pager
		UpdatePagerState();
		// Credits Scroll
		if(!mTouchDetected)
		{
			UpdateScroll();
		}
		else if(mTouchReleased)
		{
			UpdateInertialState();
		}
		
		// mPrevOverscroll only mirrors the current value; nothing else reads it here.
		if(mPrevOverscroll != mCurrOverscroll)
		{
			mPrevOverscroll = mCurrOverscroll;
		}
		
		if(mCurrOverscroll != OverScroll.None)
		{
			UpdateOverScroll();
		}
	}
	
	/// <summary>
	/// While a drag is held, moves the text by the finger's movement in world units and records a
	/// clamped speed. After release, moves the text by speed × deltaTime and decays the speed.
	/// Either way it then compares the text's edges with the current screen's ScrollBounds to start
	/// a spring-back.
	/// </summary>
	private void UpdateInertialState()
	{
		TextMesh currText = null;
		
		if(mTouchInProgress)
		{
			mCurrOverscroll = OverScroll.None;
			
			// RECALCULATE SPEED
			float posY = (mCurrTouchPosY - mPrevTouchPosY) * mPixelToWorldRatio;
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			mCurrTouchSpeedY = posY / (mCurrTime - mPrevTime);
			
			if(mCurrTouchSpeedY > MAX_SPD)
			{				
				mCurrTouchSpeedY = MAX_SPD;
			}
			else if(mCurrTouchSpeedY < -MAX_SPD)
			{				
				mCurrTouchSpeedY = -MAX_SPD;
			}
			
			switch(mCurrIndex)
			{
			case 0:
				currText = TextCredits;
				break;
			case 1:
				break;
			}
			
			// UPDATE POSITION Y
			Vector3 localPos = currText.transform.localPosition;
			Vector3 finalPos = new Vector3(localPos.x, localPos.y + posY, localPos.z);
			
			currText.transform.localPosition = finalPos;
		}
		else if(mTouchReleased)
		{
			float posY = mCurrTouchSpeedY * Time.deltaTime;
			
			switch(mCurrIndex)
			{
			case 0:
				currText = TextCredits;
				break;
			case 1:
				break;
			}
			
			// UPDATE POSITION Y
			Vector3 localPos = currText.transform.localPosition;
			currText.transform.localPosition = new Vector3(localPos.x, localPos.y + posY, localPos.z);
			
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			// 15% decay per call; from 7 it takes 23 calls to drop below 0.175.
			mCurrTouchSpeedY = mCurrTouchSpeedY * 0.85f;
			
			if(Mathf.Abs(mCurrTouchSpeedY) < MAX_SPD / 40f)
			{
				mCurrTouchSpeedY = mPrevTouchSpeedY = 0f;
				mTouchReleased = false;
				// Zero times make OnDrag treat its next sample as the first.
				mPrevTime = 0f;
				mCurrTime = 0f;
			}
		}
		
		GameObject scrollBound = mScrollBounds[mCurrIndex];
		
		if(currText != null && scrollBound != null)
		{
			mCurrText = currText;
			float textHalfHeight = mCurrText.GetComponent<Collider>().bounds.size.y / 2f;
			// The transform position is taken as the text's top edge, with the bottom edge one
			// collider height below.
			float textTopEdge = mCurrText.transform.position.y;
			float textBottomEdge = mCurrText.transform.position.y - textHalfHeight * 2f;
			float scrollHalfHeight = scrollBound.GetComponent<Collider>().bounds.size.y / 2f;
			float scrollTopEdge = scrollBound.transform.position.y + scrollHalfHeight;
			float scrollBottomEdge = scrollBound.transform.position.y - scrollHalfHeight;
			
			// TEXT FITS PERFECTLY
			if((textTopEdge >= scrollTopEdge && textBottomEdge <= scrollBottomEdge) ||
			   (textTopEdge <= scrollTopEdge && textBottomEdge >= scrollBottomEdge))
			{
				mCurrOverscroll = OverScroll.None;
			}
			else if(textTopEdge > scrollTopEdge && textBottomEdge > scrollBottomEdge)
			{
				// The check for None sets the speed cut and the target only once per overscroll. A
				// text shorter than the bounds gets its top aligned with the bounds' top; a taller
				// text gets its bottom aligned with the bounds' bottom.
				if(mCurrOverscroll == OverScroll.None)
				{
					mCurrTouchSpeedY *= 0.1f;
				
					mOverscrollTime = 0f;
				
					mCurrOverscroll = OverScroll.Top;
				
					float diff = 0f;
				
					if(mCurrText.GetComponent<Collider>().bounds.size.y <= scrollBound.GetComponent<Collider>().bounds.size.y)
					{
						diff = textTopEdge - scrollTopEdge;
					}
					else
					{
						diff = textBottomEdge - scrollBottomEdge;
					}
				
					mOverscrollTop = new Vector3(mCurrText.transform.localPosition.x, mCurrText.transform.localPosition.y - diff, mCurrText.transform.localPosition.z);
				}
			}
			else if(textBottomEdge < scrollBottomEdge && textTopEdge < scrollTopEdge)
			{
				// Mirror of the top case: a short text is aligned by bottoms, a tall one by tops.
				if(mCurrOverscroll == OverScroll.None)
				{
					Debug.Log ("Overscroll stopped motion");
					mCurrTouchSpeedY *= 0.1f;
					
					mOverscrollTime = 0f;
					
					mCurrOverscroll = OverScroll.Bottom;
					
					float diff = 0f;
					
					if(mCurrText.GetComponent<Collider>().bounds.size.y <= scrollBound.GetComponent<Collider>().bounds.size.y)
					{
						diff = scrollBottomEdge - textBottomEdge;
					}
					else
					{
						diff = scrollTopEdge - textTopEdge;
					}
					
					mOverscrollBottom = new Vector3(mCurrText.transform.localPosition.x, mCurrText.transform.localPosition.y + diff, mCurrText.transform.localPosition.z);
				}
			}
		}
	}
	
	/// <summary>
	/// Lerps from the current position with a growing fraction, so the motion speeds up; after 0.3
	/// s it snaps to the target and clears the overscroll.
	/// </summary>
	private void UpdateOverScroll()
	{
		switch(mCurrOverscroll)
		{
		case OverScroll.Top:
			if(mOverscrollTime < OVERSCROLL_TIME)
			{
				mCurrText.transform.localPosition = Vector3.Lerp(mCurrText.transform.localPosition, mOverscrollTop, mOverscrollTime / OVERSCROLL_TIME);
				mOverscrollTime += Time.deltaTime;
			}
			else
			{
				mCurrText.transform.localPosition = mOverscrollTop;
				mCurrOverscroll = OverScroll.None;
			}
			break;
		case OverScroll.Bottom:
			if(mOverscrollTime < OVERSCROLL_TIME)
			{
				mCurrText.transform.localPosition = Vector3.Lerp(mCurrText.transform.localPosition, mOverscrollBottom, mOverscrollTime / OVERSCROLL_TIME);
				mOverscrollTime += Time.deltaTime;
			}
			else
			{
				mCurrText.transform.localPosition = mOverscrollBottom;
				mCurrOverscroll = OverScroll.None;
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Records the sample's time and Y position before handling its state, then always calls
	/// UpdateInertialState, so each drag event can move the text.
	/// </summary>
	void OnDrag(DragGesture gesture)
	{
		mPrevTime = mCurrTime;
		mCurrTime = Time.time;
		
		mPrevTouchPosY = mCurrTouchPosY;
		mCurrTouchPosY = gesture.Position.y;
		
		// A zero time or position means no earlier sample, so it is seeded from the current one,
		// which avoids a zero time step or a jump.
		if(mPrevTime == 0f)
		{
			mPrevTime = mCurrTime - Time.deltaTime;
		}
		if(mPrevTouchPosY == 0f)
		{
			mPrevTouchPosY = mCurrTouchPosY;
		}
		
		switch(gesture.State)
		{
		case GestureRecognitionState.Ready:
			break;
		case GestureRecognitionState.Failed:
			break;
		case GestureRecognitionState.Ended:
			if(mTouchInProgress && !mTouchReleased)
			{
				mTouchReleased = true;
				
				mTouchInProgress = false;
				
				// On release, inertia starts from the speed of the sample before the last one.
				mCurrTouchSpeedY = mPrevTouchSpeedY;
			}
			break;
		case GestureRecognitionState.InProgress:
			
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			
			mCurrTouchSpeedY = (mCurrTouchPosY - mPrevTouchPosY) * mPixelToWorldRatio / Time.deltaTime;
			
			if(mCurrTouchSpeedY > MAX_SPD)
			{
				mCurrTouchSpeedY = MAX_SPD;
			}
			else if(mCurrTouchSpeedY < -MAX_SPD)
			{
				mCurrTouchSpeedY = -MAX_SPD;
			}
			break;
		case GestureRecognitionState.Started:
			
			Ray ray;
			
			if (manager.IsTouchDevice)
			{
				ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
			}
			else
			{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			}
			
			RaycastHit hit;
			
			// A drag counts only when the ray under the pointer hits the current screen's own
			// collider.
			mTouchInProgress = Physics.Raycast(ray, out hit) && hit.collider == Screens[mCurrIndex].GetComponent<Collider>();
			
			mCurrTouchSpeedY = 0f;
			mPrevTouchSpeedY = 0f;
			mPrevTouchPosY = mCurrTouchPosY;
			
			if(mTouchInProgress)
			{
				mTouchDetected = true;
				mTouchReleased = false;
			}
			else
			{
				mTouchReleased = false;
			}
			
			break;
		}
		
		UpdateInertialState();
	}
	
	/// <summary>
	/// Scrolls the current screen, and the incoming screen too while the pager is moving toward it.
	/// </summary>
	private void UpdateScroll()
	{
		if(mCurrIndex == 0)
		{
			UpdateScroll(0);
			
			if(mNextIndex == 1 && mCurrPagerState == PagerState.TransitionRight)
			{
				UpdateScroll(1);
			}
		}
		else if(mCurrIndex == 1)
		{
			UpdateScroll(1);
			
			if(mNextIndex == 0 && mCurrPagerState == PagerState.TransitionLeft)
			{
				UpdateScroll(0);
			}
		}
	}
	
	/// <summary>
	/// Idle sets the button states from the index and commits mNextIndex. A transition computes the
	/// neighbouring index and falls back to Idle when it is out of range. Otherwise it snapshots
	/// each screen's start and end positions, one ScreenOffset apart, and places the background at
	/// -index × PARALLAX_EFFECT.
	/// </summary>
	private void SetPagerState()
	{
		switch(mCurrPagerState)
		{
		case PagerState.Idle:
			if(mCurrIndex > 0)
			{
				mButtonLeftCurrState = ControlState.Enabled;
			}
			else
			{
				mButtonLeftCurrState = ControlState.Disabled;
			}
			
			if(mCurrIndex < Screens.Length - 1)
			{
				mButtonRightCurrState = ControlState.Enabled;
			}
			else
			{
				mButtonRightCurrState = ControlState.Disabled;
			}
			
			mPagerTimer = 0f;
			mCurrIndex = mNextIndex;
			
			break;
		case PagerState.TransitionRight:
			mPagerTimer = 0f;
			
			mNextIndex = mCurrIndex + 1;
			
			if(mNextIndex > Screens.Length - 1)
			{
				// E.g. two screens at index 1: next would be 2, so the state reverts to Idle, and
				// Update calls this again next frame with Idle.
				mCurrPagerState = PagerState.Idle;
				mNextIndex = mCurrIndex;
			}
			else
			{
				for(int i = 0; i < Screens.Length; i++)
				{
					Vector3 pos = Screens[i].transform.position;
					mScreenPosition0[i] = new Vector3(pos.x, pos.y, pos.z);
					mScreenPosition1[i] = new Vector3(pos.x - 1 * ScreenOffset, pos.y, pos.z);
				}
				mBackgroundPosition0 = new Vector3(-mCurrIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
				mBackgroundPosition1 = new Vector3(-mNextIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
			}
			
			break;
		case PagerState.TransitionLeft:
			mPagerTimer = 0f;
			
			mNextIndex = mCurrIndex - 1;
			
			if(mNextIndex < 0)
			{
				mCurrPagerState = PagerState.Idle;
				mNextIndex = mCurrIndex;
			}
			else
			{
				for(int i = 0; i < Screens.Length; i++)
				{
					Vector3 pos = Screens[i].transform.position;
					mScreenPosition0[i] = new Vector3(pos.x, pos.y, pos.z);
					mScreenPosition1[i] = new Vector3(pos.x + 1 * ScreenOffset, pos.y, pos.z);
				}
				mBackgroundPosition0 = new Vector3(-mCurrIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
				mBackgroundPosition1 = new Vector3(-mNextIndex * PARALLAX_EFFECT, Background.transform.position.y, Background.transform.position.z);
			}
			
			break;
		}
	}
	
	private void UpdatePagerState()
	{
		switch(mCurrPagerState)
		{
		case PagerState.Idle:
			break;
		case PagerState.TransitionLeft:
		case PagerState.TransitionRight:
		default:
			UpdatePageTransition();
			break;
		}
	}
	
	/// <summary>
	/// Requires SCFade and Collider on the control, plus PlayMakerFSM when enabling; the fade takes
	/// 0.33 s.
	/// </summary>
	private void SetControlState(GameObject control, ControlState state)
	{
		switch(state)
		{
		case ControlState.Disabled:
			control.GetComponent<SCFade>().StartFadeOut(0.33f);
			control.GetComponent<Collider>().enabled = false;
			break;
		case ControlState.Enabled:
			control.GetComponent<SCFade>().StartFadeIn(0.33f);
			control.GetComponent<Collider>().enabled = true;
			control.GetComponent<PlayMakerFSM>().SendEvent("reset");
			break;
		}
	}
	
	/// <summary>
	/// Lerps linearly from start to end Y over ScrollTime; at the end it snaps and zeroes the
	/// timer, so the next frame restarts from the start. E.g. 30 s into 60, from -7 to 53.5, gives
	/// 23.25.
	/// </summary>
	private void UpdateScroll (int index)
	{
		TextMesh currText = null;
		
		switch(index)
		{
		case 0:
			currText = TextCredits;
			break;
		case 1:
			return;
		}
		
		// X is forced to 0, whatever the text's current local X.
		Vector3 finalPos = new Vector3(0, mScrollPosY1[index], currText.transform.localPosition.z);
		
		if(mCurrScrollTime[index] < ScrollTime[index])
		{
			float t = mCurrScrollTime[index] / ScrollTime[index];
			Vector3 initialPos = new Vector3(0, mScrollPosY0[index], currText.transform.localPosition.z);
			
			currText.transform.localPosition = Vector3.Lerp(initialPos, finalPos, t);
			
			mCurrScrollTime[index] += Time.deltaTime;
		}
		else
		{
			currText.transform.localPosition = finalPos;
			
			mCurrScrollTime[index] = 0f;
		}
	}
	
	/// <summary>
	/// Eases in with t²; e.g. at 0.333 s, t ≈ 0.5, so items have moved 25% of the way. When the
	/// time is up it snaps to the end positions, commits the index and returns to Idle. The
	/// occluders end up active only when the landing index is below 2.
	/// </summary>
	private void UpdatePageTransition()
	{
		if(mPagerTimer < TRANSITION_DURATION)
		{	
			float t = mPagerTimer / TRANSITION_DURATION;
			
			for(int i = 0; i < Screens.Length; i++)
			{
				Screens[i].transform.position = Vector3.Lerp(mScreenPosition0[i], mScreenPosition1[i], t * t);
			}
			Background.transform.position = Vector3.Lerp(mBackgroundPosition0, mBackgroundPosition1, t * t);
			
			mPagerTimer += Time.deltaTime;
			
			if(mNextIndex < 2)
			{
				foreach(GameObject occluder in BackgroundOccluders)
				{
					occluder.SetActive(true);
				}
			}
		}
		else
		{
			mCurrPagerState = PagerState.Idle;
			
			mCurrIndex = mNextIndex;

			for(int i = 0; i < Screens.Length; i++)
			{
				Screens[i].transform.position = mScreenPosition1[i];
			}
			Background.transform.position = mBackgroundPosition1;
			
			foreach(GameObject occluder in BackgroundOccluders)
			{
				occluder.SetActive(mCurrIndex < 2);
			}
		}
	}
#endregion
}
