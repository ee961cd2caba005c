using UnityEngine;

public class AudioCompleted : EventDispatcher
{
	public const string COMPLETED = "completed";

	private AudioSource audioSource;
	private AudioClip clip;

	private bool checkComplete;

	/// <summary>
	/// Play the specified clip.
	/// </summary>
	/// <param name="clip">Clip.</param>
	public void Play(AudioClip clip)
	{
		this.clip = clip;

		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.Play();
		
		checkComplete = true;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		// Completion is noticed only in a later frame, when the source stops playing.
		if (checkComplete && !audioSource.isPlaying)
		{
			dispatch(COMPLETED);

			// The source goes once played; each Play adds another AudioSource.
			audioSource.Stop();
			Destroy(audioSource);
			audioSource = null;
			checkComplete = false;
		}
	}
}
