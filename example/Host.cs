// The host's commands, one a line:
//   click Type.Method [args]          calls that public method on the active component of that type
//   click Object/Type.Method [args]   the same on the object of that name, where several carry it
//                                     (event data the player's touch would carry, such as a
//                                     PointerEventData, is left out and passed as null); like a
//                                     scene's button it reaches only the loaded scene, never the
//                                     persistent (DontDestroyOnLoad) managers
//   key NAME                          presses and releases that key (the back button is Escape)
//   drag Object DX                    presses on that object, moves the pointer DX pixels and releases it
//   wait S                            runs S seconds of frames
//   quit
// It prints each scene it loads and, after each command, every active Text whose content changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	public class Host
	{
		readonly TextWriter output;
		readonly List<Text> changed = new List<Text>();

		public Host(TextWriter output)
		{
			this.output = output;
		}

		/// <summary>Fills the scene table, loads the first scene and runs its first frame.</summary>
		public void Start()
		{
			Scenes.Register();
			SceneManager.sceneLoaded += (scene, mode) => output.WriteLine("== scene " + scene.name);
			Text.changed += t => { if (!changed.Contains(t)) changed.Add(t); };
			SceneManager.LoadScene(Scenes.First);
			EngineLoop.Frame(1f / 60f);
			PrintChanges();
		}

		/// <summary>Runs one command line; answers false on quit.</summary>
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			switch (words[0])
			{
				case "quit":
					EngineLoop.Quit();
					return false;
				case "wait":
					EngineLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "click":
					Click(words[1], words.Length > 2 ? words[2] : null);
					Input.Release();
					EngineLoop.Frame(1f / 60f);
					break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					EngineLoop.Frame(1f / 60f);
					break;
				case "drag":
					Drag(words[1], float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture));
					break;
				default:
					output.WriteLine("unknown command: " + words[0]);
					break;
			}
			PrintChanges();
			return true;
		}

		void Click(string target, string argText)
		{
			int dot = target.LastIndexOf('.');
			string typeName = target.Substring(0, dot), method = target.Substring(dot + 1), objectName = null;
			int slash = typeName.LastIndexOf('/');
			if (slash >= 0) { objectName = typeName.Substring(0, slash); typeName = typeName.Substring(slash + 1); }
			foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (mb.GetType().Name != typeName || !mb.isActiveAndEnabled || (objectName != null && mb.name != objectName) || !InLoadedScene(mb.gameObject)) continue;
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
				{
					ParameterInfo[] ps = m.GetParameters();
					string[] args = argText == null ? new string[0] : ps.Length == 1 ? new[] { argText } : argText.Split(' ');
					if (m.Name != method || ps.Length < args.Length) continue;
					if (Array.Exists(ps, p => p.Position >= args.Length && (p.ParameterType.IsValueType || p.ParameterType == typeof(string)))) continue;
					object[] values = new object[ps.Length];
					for (int i = 0; i < args.Length; i++) values[i] = Convert(args[i], ps[i].ParameterType);
					try { m.Invoke(mb, values); }
					catch (TargetInvocationException e) { EngineLoop.LogException(e.InnerException); }
					return;
				}
			}
			output.WriteLine("no active " + target);
		}

		/// <summary>A finger on the object, moved DX pixels over ten frames, then lifted.</summary>
		void Drag(string objectName, float dx)
		{
			GameObject go = GameObject.Find(objectName);
			if (go == null || !InLoadedScene(go)) { output.WriteLine("no active " + objectName); return; }
			go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			for (int i = 0; i < 10; i++)
			{
				Input.mousePosition += new Vector3(dx / 10f, 0f, 0f);
				EngineLoop.Frame(1f / 60f);
			}
			Input.Release();
			EngineLoop.Frame(1f / 60f);
		}

		static bool InLoadedScene(GameObject go)
		{
			return go.scene.name == SceneManager.GetActiveScene().name;
		}

		static object Convert(string value, Type type)
		{
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(string)) return value;
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		void PrintChanges()
		{
			foreach (Text t in changed)
				if (t != null && t.gameObject.activeInHierarchy) output.WriteLine("[" + t.name + "] " + t.text);
			changed.Clear();
		}
	}
}
