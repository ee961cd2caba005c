/*
 * Plays clips by index through SoundUtilities.PlayClip2D at the last set volume, which defaults to
 * 1. delays holds a default delay for each index, so both arrays must cover any index used.
 */
using UnityEngine;

public class SLSoundEffects : MonoBehaviour {
	public AudioClip[] clips;
	public float[] delays;
	
	private float mVolume = 1f;
	
	public void playSoundByIndex(int i)
	{
		SoundUtilities.PlayClip2D(clips[i], Vector3.zero, mVolume, "TempAudio", false);
	}
	
	public void playByIndexDelayed(int i)
	{
		this.Invoke("playSoundByIndex", i, delays[i]);
	}
	
	public void playByIndexDelayed(int i, float delay)
	{
		this.Invoke("playSoundByIndex", i, delay);
	}
	
	public void SetVolume(float vol)
	{
		mVolume = vol;
	}
}
