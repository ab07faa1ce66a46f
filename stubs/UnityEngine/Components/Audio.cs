// Part of the UnityEngine stand-in: AudioClip, AudioSource and AudioListener. Sources keep their
// settings and whether they play (for the clip's length, on unscaled time); no sound is made.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		/// <summary>Length in seconds.</summary>
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		public AudioClip() { name = ""; channels = 1; frequency = 44100; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool mute, loop, playOnAwake = true;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float startTime, pausedAt;

		float Now { get { return Time.unscaledTime; } }
		float Elapsed { get { return (paused ? pausedAt : Now) - startTime; } }

		/// <summary>True from Play until Stop, Pause or the end of a clip that does not loop.</summary>
		public bool isPlaying
		{
			get
			{
				if (!playing || paused || clip == null) return false;
				return loop || Elapsed * Math.Abs(pitch) < clip.length;
			}
		}
		/// <summary>Playback position in seconds.</summary>
		public float time
		{
			get { if (!playing || clip == null || clip.length <= 0f) return 0f; float t = Elapsed * Math.Abs(pitch); return loop ? t % clip.length : Math.Min(t, clip.length); }
			set { startTime = (paused ? pausedAt : Now) - value / Math.Max(Math.Abs(pitch), 1E-6f); }
		}

		public void Play() { playing = clip != null; paused = false; startTime = Now; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); startTime = Now + delay; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { if (playing && !paused) { paused = true; pausedAt = Now; } }
		public void UnPause() { if (paused) { startTime += Now - pausedAt; paused = false; } }
		/// <summary>Plays a clip over whatever plays; it changes neither clip nor isPlaying.</summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public sealed class AudioListener : Behaviour
	{
		/// <summary>Master volume, 0 to 1.</summary>
		public static float volume = 1f;
		/// <summary>True pauses all sound.</summary>
		public static bool pause;
	}
}
