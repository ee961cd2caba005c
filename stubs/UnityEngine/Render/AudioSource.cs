// Stand-in for UnityEngine.AudioSource: plays a clip in game time. Play reports
// "sound: <clip name>" through Runtime.Report; the source is playing for clip.length seconds of
// Time.time after Play (a looping source until Stop). PlayDelayed reports when called and plays
// from delay seconds later (isPlaying is true during the delay too, as in Unity).
// As in Unity, a disabled source or one on an inactive object does not play.
// Nothing is heard: the host only prints.
// As in Unity, volume is kept within 0..1.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float spatialBlend;

		private float volumeValue = 1f;
		private bool started;
		private float startTime;

		public float volume
		{
			get { return this.volumeValue; }
			set { this.volumeValue = Mathf.Clamp01(value); }
		}

		public bool isPlaying
		{
			get
			{
				if (!this.started || this.clip == null)
				{
					return false;
				}
				return this.loop || Time.time < this.startTime + this.clip.length;
			}
		}

		public void Play()
		{
			this.PlayDelayed(0f);
		}

		public void PlayDelayed(float delay)
		{
			if (this.clip == null || !this.isActiveAndEnabled)
			{
				return;
			}
			this.started = true;
			this.startTime = Time.time + delay;
			Runtime.Report("sound: " + this.clip.name);
		}

		public void Stop()
		{
			this.started = false;
		}

		/// <summary>Plays the clip on a new object "One shot audio" that is destroyed when the clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip == null)
			{
				return;
			}
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip.length);
		}
	}
}
