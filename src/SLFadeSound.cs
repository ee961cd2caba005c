/*
 * Fades the volume of this object's AudioSource in or out linearly, one step per frame in Update.
 * isFadingIn and isFadingOut pick the direction, currentTime counts elapsed seconds, and mFaded
 * marks the silent state. Because of mFaded, FadeOutSound is ignored when the sound is already
 * silent and FadeInSound when it is already audible.
 */
using UnityEngine;

/*
 * This class needs to be added to an object that has the audiosource component attached.
 * NOTE: It doesn't support more than one audiosource for the moment! Only the first found will be taken into account!
 * 
 * */
public class SLFadeSound : MonoBehaviour {
	
	public float fadeInDelay = 0;
	public float fadeOutDelay = 0;
	
	private AudioSource audio = null;
	public bool StartFadedOut = true;
	public float maxVolume = 1.0f;
	private float fadeValue = 0.0f;
	private float currentTime = 0;
	private float timeItTakesToFadeOut = 999999.0f;
	private float timeItTakesToFadeIn = 999999.0f;
	private bool isFadingOut = false;
	private bool isFadingIn = false;
	private bool mFaded = false;
	
	void Start() {
		audio = gameObject.GetComponent<AudioSource>();
		if(audio == null)
		{
			throw new UnityException("Incorrect usage of SLFadeAudio. Apply it to AudioSourcee objects! Object name is " + gameObject.name);
		}		
		if(StartFadedOut)
		{
			isFadingOut = true;
			// The duration is still 999999, so currentTime starts at the end and the first Update
			// finishes the fade at once: either volume 0 and stopped, or volume at maxVolume.
			currentTime = timeItTakesToFadeOut;
		}else{
			isFadingIn = true;
			currentTime = timeItTakesToFadeIn;
		}
		
	}
	
	void Update() {
		
		if(isFadingOut) {
			currentTime += Time.deltaTime;
			if(currentTime < timeItTakesToFadeOut)
			{
				// Each frame removes maxVolume * deltaTime / duration from the current volume;
				// over 2 s with maxVolume 1, a 0.02 s frame takes off 0.01.
				audio.volume -= maxVolume*(Time.deltaTime/timeItTakesToFadeOut);;
			}
			else
			{
				isFadingOut = false;
				mFaded = true;
				currentTime = 0;
				audio.volume = 0;
				audio.Stop();
			}
		}
		
		if(isFadingIn) {
			currentTime += Time.deltaTime;
			if(currentTime < timeItTakesToFadeIn)
			{
				audio.volume += maxVolume*(Time.deltaTime/timeItTakesToFadeIn);;
			}
			else
			{
				isFadingIn = false;
				mFaded = false;
				currentTime = 0;
				audio.volume = maxVolume;
			}
		}
		
	}
	
	public void FadeOutSound(float duration)
	{
		if(mFaded)
			return;
		isFadingOut = true;
		isFadingIn  = false;
		timeItTakesToFadeOut = duration;
	}
	
	public void FadeInSound(float duration)
	{
		if(!mFaded)
			return;
		isFadingOut = false;
		isFadingIn  = true;
		// Play is needed because a finished fade-out stopped the source.
		audio.Play();
		timeItTakesToFadeIn = duration;
	}
	
	public void delayedFadeOutSound(float duration)
	{
		this.Invoke("FadeOutSound", duration, fadeOutDelay);
	}
	
	public void delayedFadeInSound(float duration)
	{
		this.Invoke("FadeInSound", duration, fadeInDelay);
	}
}
