// Components that play sounds: a sound effect on its object, effects by index (delayed, with a
// volume), and the fade in and out of a looping sound.
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SoundComponentTests : ComponentTest
	{
		[Fact]
		public void PlaySoundEffectPlaysTheClipGiven()
		{
			SLPlaySoundEffect effect = null;
			Scene(() => effect = Build.Object("Bird").AddComponent<SLPlaySoundEffect>());
			Runtime.Step();

			effect.PlaySound(AudioClip.Create("tweet", 1f));
			Assert.True(Printed("sound: tweet"));
			// The AudioSource sits on the effect's own object.
			Assert.True(effect.GetComponent<AudioSource>().isPlaying);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void SoundEffectsPlayByIndexAtTheirVolumeAndDelay()
		{
			SLSoundEffects effects = null;
			Scene(() =>
			{
				effects = Build.Object("Effects").AddComponent<SLSoundEffects>();
				effects.clips = new[] { AudioClip.Create("pop", 0.5f), AudioClip.Create("splash", 0.5f) };
				effects.delays = new[] { 0f, 1f };
			});

			effects.SetVolume(0.4f);
			effects.playSoundByIndex(0);
			Assert.True(Printed("sound: pop"));
			// Each immediate effect plays from a temporary TempAudio object, which takes the
			// volume that was set.
			Assert.Equal(0.4f, GameObject.Find("TempAudio").GetComponent<AudioSource>().volume);

			effects.playByIndexDelayed(1);
			Runtime.Run(0.8f);
			// Nothing has played yet because clip 1 waits its own delay of 1 s. The first pop's
			// temporary object (0.5 s clip) is already gone.
			Assert.False(Printed("sound: splash"));
			Assert.Null(GameObject.Find("TempAudio"));
			Runtime.Run(0.3f);
			Assert.True(Printed("sound: splash"));

			// Passing 0.5 here gives pop a wait of its own, so by 0.6 s it has played a second
			// time.
			effects.playByIndexDelayed(0, 0.5f);
			Runtime.Run(0.6f);
			Assert.Equal(2, Runtime.Lines.FindAll(l => l == "sound: pop").Count);
			Assert.Empty(Runtime.Errors);
		}

		[Fact]
		public void FadeSoundFadesInAndOut()
		{
			AudioSource music = null;
			SLFadeSound fade = null;
			Scene(() =>
			{
				GameObject go = Build.Object("Music");
				music = go.AddComponent<AudioSource>();
				music.clip = AudioClip.Create("theme", 60f);
				music.loop = true;
				fade = go.AddComponent<SLFadeSound>();
				fade.fadeOutDelay = 0.5f;
			});
			Runtime.Step();
			Assert.False(music.isPlaying);
			Assert.Equal(0f, music.volume);

			fade.FadeInSound(1f);
			// Halfway through the 1 s fade-in, the sound is playing at about half volume.
			Runtime.Run(0.5f);
			Assert.True(music.isPlaying);
			Near(0.5f, music.volume, 0.05f);
			Runtime.Run(0.6f);
			Assert.Equal(1f, music.volume);

			fade.delayedFadeOutSound(1f);
			Runtime.Run(0.4f);
			Assert.Equal(1f, music.volume);
			// After the 0.5 s fadeOutDelay plus half of the 1 s fade, the volume is near 0.5. At
			// the end of the fade it reaches 0 and playback stops.
			Runtime.Run(0.6f);
			Near(0.5f, music.volume, 0.1f);
			Runtime.Run(0.6f);
			Assert.Equal(0f, music.volume);
			Assert.False(music.isPlaying);
			Assert.Empty(Runtime.Errors);
		}
	}
}
