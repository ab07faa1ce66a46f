// Part of the UnityEngine stand-in (the engine can't run here): scene loading. The host fills the
// scene table; loading a scene destroys what is not DontDestroyOnLoad and builds the named scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		readonly string sceneName;
		internal Scene(string name) { sceneName = name; }
		public string name { get { return sceneName; } }
	}

	public static class SceneManager
	{
		/// <summary>The host's scene table: each scene's name, in build order, and how to build it.</summary>
		public static readonly List<string> scenesInBuild = new List<string>();
		public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		/// <summary>Raised after a scene is built (the host prints it).</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		static string active;
		static string pending;
		static AsyncOperation pendingOperation;

		public static Scene GetActiveScene() { return new Scene(active); }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (!sceneBuilders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pending = sceneName;
			pendingOperation = null;
		}
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			LoadScene(sceneName, mode);
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		/// <summary>
		/// Loads the scene asked for. An asynchronous load ends at the end of a frame, never at its
		/// start: what its caller just showed (a loading screen) starts and runs a frame first.
		/// </summary>
		internal static void LoadPending(bool frameStart = false)
		{
			if (pending == null || (pendingOperation != null && (frameStart || !pendingOperation.allowSceneActivation))) return;
			string name = pending;
			AsyncOperation op = pendingOperation;
			pending = null; pendingOperation = null;
			foreach (GameObject go in new List<GameObject>(EngineLoop.SceneObjects()))
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) EngineLoop.DestroyNow(go);
			active = name;
			EngineLoop.Build(sceneBuilders[name]);
			if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
			if (op != null) op.Finish();
		}

		internal static void Reset() { active = null; pending = null; pendingOperation = null; }
	}
}
