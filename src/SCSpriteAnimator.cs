using System;
using UnityEngine;

/// <summary>
/// Steps a Uni2D sprite animation by frame and applies the change in Update rather than at once.
/// </summary>
public class SCSpriteAnimator : MonoBehaviour 
{
	
	private Uni2DSpriteAnimation mAnim;
	
	private int frameCount = 0;

	private bool pendingUpdate = false;
	
	private int frameIndex = -1;
	
	// Use this for initialization
	void Awake () 
	{
		Uni2DSprite spr = gameObject.GetComponent<Uni2DSprite>();
		if (spr != null && spr.spriteAnimation != null)
		{
			mAnim = spr.spriteAnimation;
			// Nothing happens without a Uni2DSprite that has an animation, and every method below
			// then does nothing.
			if (mAnim != null)
			{
				frameCount = mAnim.FrameCount;
				frameIndex = mAnim.FrameIndex;
			}
		}
	}
	
    public void Reset()
    {
		if (mAnim != null)
		{
			frameIndex = 0;
			pendingUpdate = true;
		}
    }

    public void Next()
    {
		if (mAnim != null)
		{
			// Re-reading the animation keeps the step correct if the frame was changed elsewhere,
			// and it wraps from the last frame to 0.
			frameCount = mAnim.FrameCount;
			frameIndex = mAnim.FrameIndex;
			frameIndex ++;
			if (frameIndex > frameCount-1) frameIndex = 0;
			pendingUpdate = true;
		}
    }
    
	public void Previous()
    {
		if (mAnim != null)
		{
			frameCount = mAnim.FrameCount;
			frameIndex = mAnim.FrameIndex;
			frameIndex --;
			// Wraps from frame 0 to the last frame, e.g. with 5 frames 0 becomes 4.
			if (frameIndex < 0) frameIndex = frameCount-1;
			pendingUpdate = true;
		}
    }

    void Update()
	{
		if (pendingUpdate)
		{	
			mAnim.FrameIndex = frameIndex;
			pendingUpdate = false;
		}
	}
    
    /// <summary>
    /// A random frame; like the methods above, nothing without an animation.
    /// </summary>
    public void Rand()
    {
		if (mAnim == null) return;
		frameIndex = UnityEngine.Random.Range(0, frameCount) % frameCount;
		pendingUpdate = true;
    }
}
