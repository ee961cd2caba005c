/*
 * Shows a parents' information text that scrolls slowly up the screen on its own, can be dragged
 * with inertia, and has a home button that leaves the scene. Start word-wraps ForParentsString
 * into the TextMesh, adds a collider to it and works out the auto-scroll range. Each frame Update
 * checks the home button, then either auto-scrolls the text or runs the inertia that follows a
 * released drag, then eases the text back inside its bounds if it has been pushed too far. OnDrag
 * records pointer samples and gesture state and calls UpdateInertialState, which moves the text
 * and detects overscroll against the screen's ScrollBounds object. Once a drag has started on the
 * screen collider, auto-scroll stops for the rest of the scene, because mTouchDetected is set to
 * true and never cleared.
 */
using UnityEngine;
using System;

public class MenuForParents: MonoBehaviour
{
	public enum PagerState
	{
		Idle,
		TransitionLeft,
		TransitionRight
	};
	
	public enum ControlState
	{
		Disabled,
		Enabled
	}
	
	//-----------------------------------------------------------------
	//
	//                      PUBLIC INTERFACE
	//
	//-----------------------------------------------------------------
	
	public GameObject[] Screens;
	
	public float ScreenOffset=40f;
	
	/// <summary>
	/// One entry per Screens element: the object at path "&lt;screen name&gt;/ScrollBounds" for
	/// screens that have a collider, otherwise null. UpdateInertialState reads the entry at
	/// mCurrIndex to get the visible area.
	/// </summary>
	GameObject[] mScrollBounds;
	
	public GameObject Background;

	public GUITexture ButtonHome;
	public TextMesh TextForParents;
	
	/// <summary>
	/// Count of visible characters allowed per line before performTextFormatting looks for a place
	/// to break it.
	/// </summary>
	public int TextForParentsParagraphWidthInChars = 35;
	/// <summary>
	/// Start (mScrollPosY0) and end (mScrollPosY1) local Y of the auto-scroll, one per scroll
	/// index; Start fills only index 0.
	/// </summary>
	float[] mScrollPosY0;
	float[] mScrollPosY1;
	
	/// <summary>
	/// Seconds for one auto-scroll pass; mCurrScrollTime counts up to it and is reset to 0 at the
	/// end, so the scroll loops.
	/// </summary>
	public float[] ScrollTime = new float[] { 60.0f };
	float[] mCurrScrollTime = new float[1];
	
	// transition time between events
	readonly float PARALLAX_EFFECT;
	readonly float TRANSITION_DURATION = 0.667f;
	
	float mPagerTimer = 0.0f;
	/// <summary>
	/// Selects the Screens, mScrollBounds and scroll array entries in use; it stays 0 here, and
	/// only index 0 is mapped to TextForParents.
	/// </summary>
	int mCurrIndex = 0;
	/// <summary>
	/// Cleared when the home button is hit, so Update ignores all input and scrolling while the
	/// fade and scene load run.
	/// </summary>
	bool mNavigationEnabled = true;
	float mPixelToWorldRatio = 0.1f;
	
	Vector3[] mScreenPosition0;
	Vector3[] mScreenPosition1;
	Vector3 mBackgroundPosition0;
	Vector3 mBackgroundPosition1;
	public GameObject[] BackgroundOccluders;
	
	
	/// <summary>
	/// Raw text, formatted once in Start and then set to null.
	/// </summary>
	public string ForParentsString;
	
	FenteVioManager manager;
	
	/// <summary>
	/// Drag samples: pointer Y in pixels, speeds in world units per second, times from Time.time.
	/// OnDrag treats a zero previous Y or time as "no earlier sample".
	/// </summary>
	float mCurrTouchPosY=0;
	float mPrevTouchPosY=0;
	/// <summary>
	/// Seconds the snap-back lerp in UpdateOverScroll runs.
	/// </summary>
	static readonly float OVERSCROLL_TIME = 0.3f;
	float mCurrTouchSpeedY=0;
	float mPrevTouchSpeedY=0;
	float mPrevTime=0;
	float mCurrTime=0;
	
	/// <summary>
	/// mTouchInProgress is true while a drag that began on the screen collider continues, and
	/// mTouchReleased while its inertia decays. mTouchDetected turns off auto-scroll.
	/// </summary>
	bool mTouchInProgress=false;
	bool mTouchReleased=false;
	bool mTouchDetected=false;
	
	enum OverScroll
	{
		None,
		Top,
		Bottom
	}
	OverScroll mPrevOverscroll=OverScroll.None;
	OverScroll mCurrOverscroll=OverScroll.None;
	
	/// <summary>
	/// The text being snapped back, set by UpdateInertialState and moved by UpdateOverScroll.
	/// </summary>
	TextMesh mCurrText=null;
	
	float mOverscrollTime=0;
	Vector3 mOverscrollTop;
	Vector3 mOverscrollBottom;
	
	/// <summary>
	/// A whitespace break point is replaced by a newline; a punctuation break point keeps its
	/// character and gets a newline after it.
	/// </summary>
	static readonly char[] space = { ' ', '\t' , '\n' };
	static readonly char[] natural_stops = { '.', ','};
	/// <summary>
	/// How many characters ahead of or behind the overflow point a break character may be.
	/// </summary>
	static readonly int MAX_LOOKFOR_CHARS = 8;
	
	/// <summary>
	/// Drag speed clamp in world units per second; inertia stops once the speed falls below
	/// MAX_SPD/40 = 0.175.
	/// </summary>
	static readonly float MAX_SPD = 7.0f;
	//-----------------------------------------------------------------
	//
	//                      PRIVATE INTERFACE
	//
	//-----------------------------------------------------------------
	void Awake ()
	{
		manager = FenteVioManager.Instance;
		
		SCTextUI.Instance.SetLocalizedText (SCTextUI.TextProfile.ForParents);
	}
	
	void Start () 
	{
	    manager.SetButtonClickSound();
		// Sized from Screens, so Screens must be assigned before Start; SetScrollBounds has the
		// same requirement.
		mScreenPosition0 = new Vector3[Screens.Length];
		mScreenPosition1 = new Vector3[Screens.Length];
		
		SetScrollBounds();
		
		//---------------------------------------------
		TextForParents.text = performTextFormatting( ForParentsString, TextForParentsParagraphWidthInChars );
		
		ForParentsString = null;// To save some memory when not necesary ( page is not visited )
		
		TextForParents.gameObject.AddComponent<BoxCollider>();
	
		mScrollPosY0 = new float[] { -7.0f };
		
		mScrollPosY1 = new float[1];
		// End Y is the text height minus half the start Y: a height of 20 gives 20 + 3.5 = 23.5,
		// so the text scrolls from -7 up to 23.5.
		mScrollPosY1[0] = TextForParents.GetComponent<Collider>().bounds.size.y - mScrollPosY0[0]/2.0f;
	
		// This is world units per screen pixel: orthographicSize is half the view height. For
		// example, 2 * 5 / 768 is about 0.013.
		mPixelToWorldRatio = 2.0f*Camera.main.orthographicSize/Camera.main.pixelHeight;
	}
	
	void SetScrollBounds()
	{
		mScrollBounds = new GameObject[Screens.Length];
		
		for (int i = 0;i < Screens.Length;++i)
		{
			// make sure we just take homogeneous elements ( scrollables )
			if (Screens[i].GetComponent<Collider>() != null)
			{
				mScrollBounds[i] = GameObject.Find(Screens[i].name+"/ScrollBounds");
			}
			else
			{
				mScrollBounds[i] = null;
			}
		}
	}
	
    /// <summary>
    /// Walks the string with i as the position and delta as the visible characters since the last
    /// line break. When delta reaches maxWidth it inserts a break, trying in turn: whitespace
    /// ahead, whitespace behind, punctuation ahead, punctuation behind, and finally a hard break at
    /// i. Null or empty input is returned unchanged.
    /// </summary>
    string performTextFormatting(string currText,int maxWidth)
    {
            if (currText != null && currText.Length > 0)
            {
                int i = 0;
                int delta = 0;
				
				while (i < currText.Length) 
				{
					// A "<b>" tag takes one off delta and skips two characters; the ++i/++delta at
					// the loop end brings this to a net move of three characters with delta
					// unchanged, so tags don't count toward the width.
					if (currText.Length - i >= 3 && currText.IndexOf("<b>",i,3) == i)
					{
						--delta;
						i += 2;// length of b id 3 so here we go 2 ahead ( one more the rutine later will jump the others 1 )
					}
					else if(currText.Length - i >= 4 && currText.IndexOf("</b>",i,4) == i)
					{
						--delta;
						i += 3;// length of /b id 4 so here we go 3 ahead ( one more the rutine later will jump the other 1 )
					}
                    
					else if(currText.IndexOf('\n',i,1) == i)
					{
	                    delta = 0;
						Debug.Log("final de linea: " + currText.Substring(Math.Max(0, i - 5), Math.Min(i, 5)));
					}
	                else if(delta >= maxWidth && i + 1 < currText.Length && currText[i+1] != '\n')
                    {
                        Debug.LogWarning("delta: "+delta+" i pos: " + currText[i-5]+currText[i-4]+currText[i-3]+currText[i-2]+currText[i-1]+currText[i] );
                        int auxIndex = 0;
                        int auxIndex2 = 0;
						
                        char[] reversed = currText.Substring(0,i).ToCharArray();
                        Array.Reverse(reversed);
                        string reversedString = new string (reversed);
                        string upString = currText.Substring(i,currText.Length - i);
						
                        // upString starts at i, so an index of 0 means the current character is
                        // the whitespace. Example: if upString is "word next", the space at index
                        // 4 becomes '\n' and i moves onto it.
                        if((auxIndex2 = upString.IndexOfAny(space)) >= 0 && auxIndex2 <= MAX_LOOKFOR_CHARS)
                        {
                            currText = currText.Remove(i+auxIndex2,1);
                            currText = currText.Insert((i+auxIndex2),"\n");
							
                            i += auxIndex2;
                        }
                        else if((auxIndex = reversedString.IndexOfAny(space)) >= 0 && auxIndex <= MAX_LOOKFOR_CHARS)
                       {
                            currText = currText.Remove(i-(auxIndex+1),1);
                            currText = currText.Insert(i-(auxIndex+1),"\n");
							
                            i-= (auxIndex+1);
                        }
						
                        else if((auxIndex2 = upString.IndexOfAny(natural_stops)) >= 0 && auxIndex2 <= MAX_LOOKFOR_CHARS)
						{
							// The newline goes after the punctuation mark, so the mark stays at
							// the end of the line.
							currText = currText.Insert((i+auxIndex2)+1, "\n");
                            i = (i + auxIndex2) + 1;
						}


						else if((auxIndex = reversedString.IndexOfAny(natural_stops)) >= 0 && auxIndex <= MAX_LOOKFOR_CHARS)
                        {
                            // Inserting at i - auxIndex puts the newline just after the
                            // punctuation found behind i.
                            currText = currText.Insert(i - auxIndex, "\n");
							i = i - auxIndex;
                        }
						
                        
						else
                        {
                            currText = currText.Insert(i,"\n");
                        }
                    
                        
                        // The count restarts here and the ++delta below makes it 1.
                        delta = 0;
                    }
                ++i;
                ++delta;
            }
        }
        return currText; 
    }
	
	//---------------------------------------------------------------
	void ButtonControl (Vector3 position)
	{
		if (ButtonHome != null)
		{
			// hit the nest
			if (ButtonHome.HitTest (position))
			{
				manager.PlayButtonClickSound ();
				mNavigationEnabled = false;
				
				VisibilityItems.HideFade (ButtonHome.gameObject, FenteVioManager.FadeTransitionTime, 0.0f);
				
				// The method is called by name after the same time the fade takes, so the name
				// string must match LoadChooseInfo.
				Invoke ("LoadChooseInfo", FenteVioManager.FadeTransitionTime);
			}
		}
	}
	
		void LoadChooseInfo ()
		{
			Application.LoadLevel (manager.Descriptor.LevelChooseInfo);
		}
		
	//---------------------------------------------------------------
	void Update () 
	{
		if (!mNavigationEnabled)
			return;
		
		if (manager != null)
		{
			// Touch devices react to the first touch ending; other devices react to the left mouse
			// button being released.
			if (manager.IsTouchDevice && Input.touchCount > 0)
			{
				 Touch inTouch = Input.touches[0];
					
				if (inTouch.phase == TouchPhase.Ended)
				{
					ButtonControl (inTouch.position);
				}
			}
			else if (!manager.IsTouchDevice && Input.GetMouseButtonUp (0))
			{
				ButtonControl (Input.mousePosition);
			}
		}
		
		// During a drag, OnDrag calls UpdateInertialState itself, so Update only drives it after
		// release.
		if(mTouchDetected == false)
		{
		   UpdateScroll(mCurrIndex);
		}
		else if(mTouchReleased == true)
		{
			UpdateInertialState();
		}
		

		if(mPrevOverscroll != mCurrOverscroll)
		{	
			mPrevOverscroll = mCurrOverscroll;
		}
		
		if(mCurrOverscroll != OverScroll.None)
			UpdateOverScroll();
	}
	
	
	
	void UpdateInertialState()
	{
		TextMesh currText = null;
		
		if(mTouchInProgress == true)
		{
			mCurrOverscroll = OverScroll.None;
			
			// Pixel delta times mPixelToWorldRatio gives world units; the text follows the finger
			// directly, and the speed is kept for the inertia that follows release.
			float deltaY =mCurrTouchPosY-mPrevTouchPosY;
			deltaY = deltaY * mPixelToWorldRatio;
			
			mPrevTouchSpeedY = mCurrTouchSpeedY;
			mCurrTouchSpeedY =  deltaY/(mCurrTime-mPrevTime);
		
			
			if(mCurrTouchSpeedY > MAX_SPD)
				mCurrTouchSpeedY = MAX_SPD;
			else if(mCurrTouchSpeedY < -MAX_SPD)
				mCurrTouchSpeedY = -MAX_SPD;
			
			if(mCurrIndex == 0)
				currText = TextForParents;
			
			Vector3 position = currText.transform.localPosition;
			Vector3 nextPosition = new Vector3(position.x, position.y + deltaY, position.z);
			currText.transform.localPosition = nextPosition;
			
		}
		else if(mTouchReleased == true)
		{
			// After release the text moves by speed times frame time, and the speed shrinks by
			// 0.85 each frame. Starting at 7, it falls below 0.175 after 23 frames (7 * 0.85^23 is
			// about 0.167).
			float deltaY = mCurrTouchSpeedY * Time.deltaTime;
			
			if(mCurrIndex == 0)
				currText = TextForParents;
			
			Vector3 position = currText.transform.localPosition;
			
			currText.transform.localPosition = new Vector3(position.x, position.y + deltaY, position.z);
				
			mPrevTouchSpeedY = mCurrTouchSpeedY;			
			mCurrTouchSpeedY *= 0.85f;
			
			// shave tail
			if(Math.Abs(mCurrTouchSpeedY) < MAX_SPD/40.0f)
			{
				mCurrTouchSpeedY = mPrevTouchSpeedY = 0;
				mTouchReleased = false;
				// Zero times mark the next OnDrag sample as a fresh start.
				mPrevTime = 0;
				mCurrTime = 0;
			}
		}
		
		
		#region Overscroll
		GameObject currBounds = mScrollBounds[mCurrIndex];
		
		if (currText!= null && currBounds != null)
		{
			mCurrText = currText;
			
			// The text's position is taken as its top edge and the bottom is found by subtracting
			// the full collider height. The bounds run from the ScrollBounds centre plus or minus
			// half its height.
			float currTextSizY = mCurrText.GetComponent<Collider>().bounds.size.y/2.0f;
			
			float currPosY = mCurrText.transform.position.y;
			float currTextBottomY = currPosY-(2*currTextSizY); 
			
			float boundSizeY = currBounds.GetComponent<Collider>().bounds.size.y/2.0f;
			float boundTopY = currBounds.transform.position.y+boundSizeY;
			float boundBottomY = currBounds.transform.position.y-boundSizeY;
			
			// inert or within bounds
			if((currPosY >= boundTopY && currTextBottomY <= boundBottomY) 
				|| (currPosY <= boundTopY && currTextBottomY >= boundBottomY))
				mCurrOverscroll = OverScroll.None;	
			
			// time to apply top force?
			else if(currPosY > boundTopY && currTextBottomY > boundBottomY )
			{
					// A snap-back only starts from None, so one already running is not restarted
					// each frame.
					if(mCurrOverscroll == OverScroll.None)
					{
						mCurrTouchSpeedY = mPrevTouchSpeedY = 0;
						mOverscrollTime = 0;
						mCurrOverscroll = OverScroll.Top;
						
						float pixelsToTravel = 0;
						
						// Text shorter than the bounds is moved down until its top meets the bound
						// top; taller text is moved down until its bottom meets the bound bottom.
						// The world distance is subtracted from the local Y.
						if(mCurrText.GetComponent<Collider>().bounds.size.y <= currBounds.GetComponent<Collider>().bounds.size.y)
						{	
							pixelsToTravel = currPosY-boundTopY;
						}
						else
						{
							pixelsToTravel = currTextBottomY - boundBottomY;		
						}
						
						mOverscrollTop = new Vector3(mCurrText.transform.localPosition.x,
						                             mCurrText.transform.localPosition.y-pixelsToTravel,
						                             mCurrText.transform.localPosition.z);
					}
			}
			else if(currTextBottomY < boundBottomY && currPosY < boundTopY && mCurrOverscroll == OverScroll.None)
			{
				mCurrTouchSpeedY = mPrevTouchSpeedY = 0;
				mOverscrollTime = 0;
				mCurrOverscroll = OverScroll.Bottom;
					
					float pixelsToTravel = 0;
					
					// Mirrors the top case: short text is raised until its bottom meets the bound
					// bottom, and tall text until its top meets the bound top.
					if(mCurrText.GetComponent<Collider>().bounds.size.y <= currBounds.GetComponent<Collider>().bounds.size.y)
					{	
						pixelsToTravel = boundBottomY - currTextBottomY;
					}
					else
					{
						pixelsToTravel = boundTopY - currPosY;		
					}
					
					mOverscrollBottom = new Vector3(mCurrText.transform.localPosition.x,
					                             	mCurrText.transform.localPosition.y+pixelsToTravel,
					                             	mCurrText.transform.localPosition.z);
										
			}
			
		}
		#endregion
	}
	
	void UpdateOverScroll()
	{
		switch(mCurrOverscroll)
		{
			case OverScroll.Top:
				if(mOverscrollTime < OVERSCROLL_TIME)
				{
					// Lerps from the current position with t = elapsed/0.3, so each frame covers a
					// growing share of the remaining gap; at 0.15 s it covers half. After 0.3 s
					// the text is placed exactly on the target and the state returns to None.
					mCurrText.transform.localPosition = Vector3.Lerp(mCurrText.transform.localPosition, 
					                                mOverscrollTop, (mOverscrollTime/OVERSCROLL_TIME));
					mOverscrollTime+= Time.deltaTime;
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
					mCurrText.transform.localPosition = Vector3.Lerp(mCurrText.transform.localPosition, 
					                                mOverscrollBottom, (mOverscrollTime/OVERSCROLL_TIME));
					mOverscrollTime+= Time.deltaTime;
				}
				else
				{
					mCurrText.transform.localPosition = mOverscrollBottom;
					mCurrOverscroll = OverScroll.None;
					
				}
			break;
		}
		
	}
	
	void OnDrag(DragGesture gesture)
	{	
		// update state
		mPrevTime = mCurrTime;
		mCurrTime = Time.time;
		
		mPrevTouchPosY = mCurrTouchPosY;
		mCurrTouchPosY = gesture.Position.y;
		
		// For the first sample after a reset, the previous time is set one frame back so the
		// interval is not zero, and the previous Y is copied so the first delta is 0.
		if(mPrevTime == 0)
			mPrevTime = mCurrTime - Time.deltaTime;
		
		if(mPrevTouchPosY == 0)
		{
			mPrevTouchPosY = mCurrTouchPosY;
		}

		
		switch(gesture.State)
		{
			
		case GestureRecognitionState.Ready:
			// pass
			break;
		
		case GestureRecognitionState.Failed:
		case GestureRecognitionState.Recognized:
			// When the drag ends, inertia starts from the previous frame's speed.
			if(mTouchInProgress == true &&  mTouchReleased == false)
			{
				mTouchReleased = true;
				mTouchInProgress = false;
				mCurrTouchSpeedY = mPrevTouchSpeedY;
			}
			
			break;
			
		case GestureRecognitionState.InProgress:
		
		   mPrevTouchSpeedY = mCurrTouchSpeedY;
		   // The speed is the pixel delta converted to world units and divided by the frame time,
		   // then clamped to plus or minus MAX_SPD.
		   mCurrTouchSpeedY = (mCurrTouchPosY-mPrevTouchPosY)*mPixelToWorldRatio/Time.deltaTime;
			
			if(mCurrTouchSpeedY > MAX_SPD)
				mCurrTouchSpeedY = MAX_SPD;
			else if(mCurrTouchSpeedY < -MAX_SPD)
				mCurrTouchSpeedY = -MAX_SPD;
			
			break;
			
		case GestureRecognitionState.Started:
			
			//check that the collider of interest is within the touch area	
			
			
			Ray r;
			if(manager.IsTouchDevice)
				r = Camera.main.ScreenPointToRay(Input.touches[0].position);
			else
				r = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			// The drag counts only if a ray from the pointer first hits the current screen's own
			// collider.
			mTouchInProgress = Physics.Raycast(r, out hit) && hit.collider == Screens[mCurrIndex].GetComponent<Collider>();
			
			
			mCurrTouchSpeedY = 0;
			mPrevTouchSpeedY = 0;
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
	
	void SetControlState (GameObject control, ControlState state)
	{
		switch (state)
		{
		case ControlState.Disabled:
			control.GetComponent<SCFade>().StartFadeOut(0.33f);
			control.GetComponent<Collider>().enabled = false;
			break;
			
		case ControlState.Enabled:
			control.GetComponent<SCFade>().StartFadeIn(0.33f);
			control.GetComponent<Collider>().enabled = true;
			control.GetComponent<PlayMakerFSM>().SendEvent ("reset");
			break;
		}		
	}

	void UpdateScroll (int index)
	{
		
		// Lerps linearly from (0, start Y) to (0, end Y, -1) over ScrollTime. With ScrollTime 60
		// and the range -7 to 23.5, after 30 s Y is -7 + 0.5 * 30.5 = 8.25.
		TextMesh currText = TextForParents;
		Vector3 endPos = new Vector3(0, mScrollPosY1[index],-1.0f);
		
		if (mCurrScrollTime[index] < ScrollTime[index])
		{
			float delta = mCurrScrollTime[index] / ScrollTime[index];
			
			Vector3 startPos = new Vector3(0, mScrollPosY0[index],currText.transform.localPosition.z);
		
			currText.transform.localPosition = Vector3.Lerp(startPos,endPos,delta);
			
			mCurrScrollTime[index] += Time.deltaTime;
		}
		else
		{
			currText.transform.localPosition = endPos;
			
			// Resetting the timer makes the next frame jump back to the start Y, so the scroll
			// repeats.
			mCurrScrollTime[index] = 0.0f;
		}
	}
}
