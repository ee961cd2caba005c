/*
 * Adds a fresh AudioSource at Start and plays each passed clip on it, replacing the previous clip.
 */
using UnityEngine;

public class SLPlaySoundEffect : MonoBehaviour {
	private AudioSource mAudio;
	
	void Start () {
		mAudio = gameObject.AddComponent<AudioSource>();
	}
	
	void Update () {
	}
	
	public void PlaySound(AudioClip soundEffect)
	{
		mAudio.clip = soundEffect;
		mAudio.Play();
	}
}
