// Part of the UnityEngine stand-in (the engine can't run here): Resources. A TextAsset is read from
// the data/ folder beside the program; prefabs come from the host's table; other assets (art,
// sound) come back as blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset() : this("") { }
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public static class Resources
	{
		/// <summary>Prefabs and other assets the host registers by their Resources path.</summary>
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static string DataFolder { get { return Path.Combine(AppContext.BaseDirectory, "data"); } }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			Object found;
			if (assets.TryGetValue(path, out found) && type.IsInstanceOfType(found)) return found;
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				string dir = Path.GetDirectoryName(Path.Combine(DataFolder, path));
				if (Directory.Exists(dir))
					foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
						return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				return null;
			}
			if (type == typeof(GameObject)) return EngineLoop.Asset(() => new GameObject(Path.GetFileName(path)));
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = Path.GetFileName(path);
			return placeholder;
		}
	}
}
