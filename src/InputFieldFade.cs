/*
 * Fades an attached InputField out by lowering the alpha of its normal and highlighted colours
 * each frame. Start caches the InputField, so StartFadeOut has to be called after Start has run.
 * StartFadeOut launches the FadeOut coroutine by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Assets.Scripts.Tools;

public class InputFieldFade : MonoBehaviour {

	private InputField mInputField;

	void Start () {
		mInputField = gameObject.GetComponent<InputField>();
	}
	
	public void StartFadeOut(float duration)
	{
		StartCoroutine("FadeOut", duration);
	}

	private IEnumerator FadeOut(float duration)
	{
		float lTime = 0f;
		var lColors = mInputField.colors;
		// Alpha is 1 - elapsed/duration; with a duration of 2, it is 0.75 after 0.5 seconds. A
		// duration of zero skips the loop.
		while (lTime < duration)
		{
			lTime += Time.deltaTime;
			lColors.normalColor = new Color(lColors.normalColor.r, lColors.normalColor.g, 
				lColors.normalColor.b, 1 - lTime / duration);
			lColors.highlightedColor = new Color(lColors.highlightedColor.r, 
				lColors.highlightedColor.g, lColors.highlightedColor.b, 1 - lTime / duration);
			mInputField.colors = lColors;
            yield return null;
		}
		// The last frame can push alpha below zero, so it is set to exactly 0 here.
		lColors.normalColor = new Color(lColors.normalColor.r, lColors.normalColor.g, 
			lColors.normalColor.b, 0);
		lColors.highlightedColor = new Color(lColors.highlightedColor.r, 
			lColors.highlightedColor.g, lColors.highlightedColor.b, 0);
		mInputField.colors = lColors;
	}
}
