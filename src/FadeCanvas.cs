/*
 * Fades a CanvasGroup in or out with coroutines and announces each finished fade through
 * EventDispatcher events. Show and Hide each stop the opposite fade before starting their own, so
 * the two never run together, and they switch raycast blocking at once rather than when the fade
 * ends.
 */
using UnityEngine;
using System.Collections;

public class FadeCanvas : EventDispatcher {

	public const string CANVAS_FADE_OUT="canvasFadeOut";
	public const string CANVAS_FADE_IN="canvasFadeIn";

	private	CanvasGroup canvasGroup;
	private float timeShow;
	private float timeHide;

	// Use this for initialization
	void Awake () {
		canvasGroup = GetComponent<CanvasGroup>();
		enableBlocksRaycasts(false);
	}
	
	IEnumerator FadeOut(){
		while(canvasGroup.alpha>0){
			// Step per frame is deltaTime over the duration; Hide(0.3) at 60 fps removes about
			// 0.056 a frame and ends in about 18 frames.
			canvasGroup.alpha -= Time.deltaTime / timeHide;
			yield return null;
		}
		dispatch(CANVAS_FADE_OUT);
	}
	
	IEnumerator FadeIn(){
		while(canvasGroup.alpha<1)
		{
			canvasGroup.alpha +=  Time.deltaTime / timeShow;
			yield return null;
		}

		dispatch(CANVAS_FADE_IN);
	}

	public float getAlpha(){
		return canvasGroup.alpha;
	}


	public void Show(float timeShow = 0.5f)
	{
		this.timeShow = timeShow;
		// Coroutines are started by name, which is what lets StopCoroutine with the same string
		// halt them.
		StopCoroutine("FadeOut");
		StartCoroutine("FadeIn");
		enableBlocksRaycasts(true);
	}
	
	public	void Hide(float timeHide = 0.3f)
	{
		this.timeHide = timeHide;
		StopCoroutine("FadeIn");
		StartCoroutine("FadeOut");
		enableBlocksRaycasts(false);
	}
	
	void enableBlocksRaycasts(bool isEnabled){
		canvasGroup.blocksRaycasts = isEnabled;
	}

}
