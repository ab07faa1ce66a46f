// Part of the UnityEngine stand-in: Screen, a portrait phone screen of 1080 x 1920 pixels.
namespace UnityEngine
{
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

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
		public static float dpi { get { return 420f; } }
		public static bool fullScreen = true;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		/// <summary>Seconds of no touch before the screen dims, or a SleepTimeout constant.</summary>
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static Rect safeArea { get { return new Rect(0f, 0f, w, h); } }

		public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; fullScreen = fullscreen; }
	}
}
