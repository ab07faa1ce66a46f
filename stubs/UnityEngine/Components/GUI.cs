// Part of the UnityEngine stand-in: the immediate-mode GUI (GUI, GUIStyle). Labels are drawn nowhere.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public TextAnchor alignment = TextAnchor.UpperLeft;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}
