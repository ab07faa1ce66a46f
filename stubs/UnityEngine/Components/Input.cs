// Part of the UnityEngine stand-in: Input, Touch, TouchPhase and KeyCode. There is no device: no
// touch or motion arrives; the host's player presses keys and moves and lifts the pointer.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public sealed class Input
	{
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		/// <summary>As in Unity, asking for a touch that is not there is an error.</summary>
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		/// <summary>The pointer; the host moves it (the setter is a host hook, not Unity API).</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && releasedFrame == Time.frameCount; }

		static int releasedFrame = -1;
		/// <summary>Host hook, not Unity API: the player's finger leaves the screen in the next frame, as after a tap.</summary>
		public static void Release() { releasedFrame = Time.frameCount + 1; }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return key == releasedKey && keyFrame == Time.frameCount; }

		static KeyCode releasedKey;
		static int keyFrame = -1;
		/// <summary>Host hook, not Unity API: the key is pressed and released in the next frame.</summary>
		public static void PressKey(KeyCode key) { releasedKey = key; keyFrame = Time.frameCount + 1; }

		/// <summary>Nothing stays pressed into a fresh start (frames count from 0 again).</summary>
		internal static void Reset() { releasedFrame = keyFrame = -1; }
		public static float GetAxis(string axisName) { return 0f; }
	}
}
