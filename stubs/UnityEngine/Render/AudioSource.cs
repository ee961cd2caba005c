// Stand-in for UnityEngine.AudioSource: plays a clip in game time. Play reports
// "sound: <clip name>" through Runtime.Report; the source is playing for clip.length seconds of
// Time.time after Play (a looping source until Stop). Nothing is heard: the host only prints.
// As in Unity, volume is kept within 0..1.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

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
			if (this.clip == null)
			{
				return;
			}
			this.started = true;
			this.startTime = Time.time;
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
