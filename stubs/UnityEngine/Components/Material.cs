// Part of the UnityEngine stand-in: Material and Shader. A material keeps its named colours,
// floats, vectors and textures; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public Shader() { }
		/// <summary>The shader of that name (every name is available here).</summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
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
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public bool HasProperty(string name)
		{
			return colors.ContainsKey(name) || floats.ContainsKey(name) || vectors.ContainsKey(name) || textures.ContainsKey(name);
		}

		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float f; return floats.TryGetValue(name, out f) ? f : 0f; }
		public void SetInt(string name, int value) { floats[name] = value; }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetVector(string name, Vector4 value) { vectors[name] = value; }
		public Vector4 GetVector(string name) { Vector4 v; return vectors.TryGetValue(name, out v) ? v : Vector4.zero; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }

		// Offset and scale of a texture are kept as Unity does, in the vector "<name>_ST" (scale xy, offset zw).
		public Vector2 GetTextureOffset(string name) { Vector4 st = ST(name); return new Vector2(st.z, st.w); }
		public Vector2 GetTextureScale(string name) { Vector4 st = ST(name); return new Vector2(st.x, st.y); }
		public void SetTextureOffset(string name, Vector2 value) { Vector4 st = ST(name); vectors[name + "_ST"] = new Vector4(st.x, st.y, value.x, value.y); }
		public void SetTextureScale(string name, Vector2 value) { Vector4 st = ST(name); vectors[name + "_ST"] = new Vector4(value.x, value.y, st.z, st.w); }
		Vector4 ST(string name) { Vector4 v; return vectors.TryGetValue(name + "_ST", out v) ? v : new Vector4(1f, 1f, 0f, 0f); }
	}
}
