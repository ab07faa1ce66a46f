// Helpers the scene table uses to lay out objects as the Unity editor would: objects, UI pages,
// labels and buttons. Art and layout carry nothing here, so an inspector reference that only holds
// art gets a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	static class SceneKit
	{
		public static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		public static GameObject UI(string name, Transform parent, bool active = true)
		{
			GameObject go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		public static Text Label(string name, Transform parent, string text = "")
		{
			Text t = UI(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		public static Image Img(string name, Transform parent, bool active = true)
		{
			return UI(name, parent, active).AddComponent<Image>();
		}

		public static Canvas Canvas(string name, Transform parent = null)
		{
			return UI(name, parent).AddComponent<Canvas>();
		}

		public static DisplayPages Page(PageType type, Canvas canvas, GameObject page, bool instantiate = false, bool direct = false)
		{
			return new DisplayPages { Page = type, DisplayCanvas = canvas, DisplayPagePrefab = page, InstantiatePage = instantiate, directpage = direct };
		}

		public static T Blank<T>(string name) where T : UnityEngine.Object
		{
			return Resources.Load<T>(name);
		}

		/// <summary>The mission slots hold the blank missions the editor serializes until missions load.</summary>
		public static void BlankMissions(GameManagers gm)
		{
			gm.Slot1Mission = (Mission)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Mission));
			gm.Slot2Mission = (Mission)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Mission));
			gm.Slot3Mission = (Mission)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Mission));
		}
	}
}
