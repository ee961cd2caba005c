// Stand-in for UnityEngine.ParticleSystem: nothing is drawn; Play and Stop switch isPlaying, and
// Clear has no particles to remove.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool playing;

		public bool isPlaying
		{
			get { return this.playing; }
		}

		public void Play()
		{
			this.playing = true;
		}

		public void Stop()
		{
			this.playing = false;
		}

		public void Clear()
		{
		}
	}
}
