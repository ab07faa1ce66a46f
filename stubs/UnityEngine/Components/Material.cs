// Part of the UnityEngine stand-in: Material and Shader. A material keeps its named colours;
// nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public Shader() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() : this((Shader)null) { }
		/// <summary>A new material with the shader's default main colour, white.</summary>
		public Material(Shader shader)
		{
			name = "";
			colors["_Color"] = Color.white;
		}
		/// <summary>A copy of source with all its colours.</summary>
		public Material(Material source) : this((Shader)null)
		{
			name = source.name;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f); }
	}
}
