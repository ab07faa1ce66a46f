// Part of the UnityEngine stand-in: Screen, a portrait phone screen of 1080 x 1920 pixels.
namespace UnityEngine
{
	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public sealed class Screen
	{
		static int w = 1080, h = 1920;

		public static int width { get { return w; } }
		public static int height { get { return h; } }
		/// <summary>Seconds of no touch before the screen dims, or a SleepTimeout constant.</summary>
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}
}
