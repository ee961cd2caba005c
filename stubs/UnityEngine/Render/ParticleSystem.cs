// Stand-in for UnityEngine.ParticleSystem: nothing is drawn. While playing it emits 10 particles a
// second of game time (Unity's default rate), each alive for 5 seconds (Unity's default lifetime);
// Stop ends the emission and lets those alive run out, Clear removes those alive. particleCount is
// how many are alive now.
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private const float Rate = 10f;
		private const float Lifetime = 5f;

		private readonly List<float> births = new List<float>();
		private bool playing;
		private float emittedUntil;

		public bool isPlaying
		{
			get { return this.playing; }
		}

		public int particleCount
		{
			get
			{
				this.Emit();
				return this.births.Count;
			}
		}

		public void Play()
		{
			if (!this.playing)
			{
				this.playing = true;
				this.emittedUntil = Time.time;
			}
		}

		public void Stop()
		{
			this.Emit();
			this.playing = false;
		}

		public void Clear()
		{
			this.Emit();
			this.births.Clear();
		}

		// The births due since the last look, and the end of those past their lifetime.
		private void Emit()
		{
			while (this.playing && this.emittedUntil + 1f / Rate <= Time.time + 1e-4f)
			{
				this.emittedUntil += 1f / Rate;
				this.births.Add(this.emittedUntil);
			}
			this.births.RemoveAll(birth => birth + Lifetime <= Time.time);
		}
	}
}
