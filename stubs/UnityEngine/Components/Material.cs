// Part of the UnityEngine stand-in: Material and Shader. A material keeps its named colours,
// floats, vectors and textures; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public Shader() { }
	}

	public class Material : Object
	{
		public Shader shader;
		public int renderQueue = 2000;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material() : this((Shader)null) { }
		/// <summary>A new material with the shader's default main colour, white.</summary>
		public Material(Shader shader)
		{
			this.shader = shader;
			name = "";
			colors["_Color"] = Color.white;
			vectors["_MainTex_ST"] = new Vector4(1f, 1f, 0f, 0f);
		}
		/// <summary>A copy of source with all its properties.</summary>
		public Material(Material source) : this(source.shader)
		{
			name = source.name;
			CopyPropertiesFromMaterial(source);
		}

		public void CopyPropertiesFromMaterial(Material mat)
		{
			renderQueue = mat.renderQueue;
			foreach (var kv in mat.colors) colors[kv.Key] = kv.Value;
			foreach (var kv in mat.floats) floats[kv.Key] = kv.Value;
			foreach (var kv in mat.vectors) vectors[kv.Key] = kv.Value;
			foreach (var kv in mat.textures) textures[kv.Key] = kv.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f); }
	}
}
