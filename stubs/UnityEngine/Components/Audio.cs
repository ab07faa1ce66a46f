// Part of the UnityEngine stand-in: AudioClip, AudioSource and AudioListener. Sources keep their
// clip and whether they play; no sound is made.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public int channels { get; private set; }
		public int frequency { get; private set; }

		public AudioClip() { name = ""; channels = 1; frequency = 44100; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float startTime;

		float Now { get { return Time.unscaledTime; } }

		public void Play() { playing = clip != null; paused = false; startTime = Now; }
		public void Stop() { playing = false; paused = false; }
	}

	public sealed class AudioListener : Behaviour
	{
		/// <summary>Master volume, 0 to 1.</summary>
		public static float volume = 1f;
	}
}
