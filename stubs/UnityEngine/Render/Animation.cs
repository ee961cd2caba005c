// Stand-in for UnityEngine.Animation (legacy animation): nothing moves; Play runs the clip for
// clip.length seconds of game time, and isPlaying is true until then (or until Stop).
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public AnimationClip clip;

		private bool started;
		private float startTime;

		public bool isPlaying
		{
			get { return this.started && this.clip != null && Time.time < this.startTime + this.clip.length; }
		}

		public bool Play()
		{
			if (this.clip == null)
			{
				return false;
			}
			this.started = true;
			this.startTime = Time.time;
			return true;
		}

		public void Stop()
		{
			this.started = false;
		}
	}
}
