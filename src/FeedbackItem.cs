/*
 * Plain pair of a display text and an audio clip, both public fields.
 */
using UnityEngine;

public class FeedbackItem {

	public string Text;
	public AudioClip Audio;

	public FeedbackItem(string text, AudioClip audio){
		Text = text;
		Audio = audio;
	}

}
