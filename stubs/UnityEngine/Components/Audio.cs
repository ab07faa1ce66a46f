// Part of the UnityEngine stand-in: AudioClip, AudioSource and AudioListener. Sources keep their
// clip; no sound is made.

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip() { name = ""; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }
		public void Stop() { }
	}

	public sealed class AudioListener : Behaviour
	{
		/// <summary>Master volume, 0 to 1.</summary>
		public static float volume = 1f;
	}
}
