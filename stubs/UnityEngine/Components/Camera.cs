// Part of the UnityEngine stand-in: Camera. It keeps its settings; it renders nothing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;

		/// <summary>
		/// The first enabled camera tagged "MainCamera"; when no camera carries the tag (the host's
		/// scenes may not tag them), the first enabled camera; null when there is none.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera[] all = allCameras;
				foreach (Camera c in all)
					if (c.CompareTag("MainCamera")) return c;
				return all.Length > 0 ? all[0] : null;
			}
		}
		public static Camera[] allCameras
		{
			get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.isActiveAndEnabled); }
		}
	}
}
