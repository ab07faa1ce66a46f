// Part of the UnityEngine stand-in: Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer,
// SpriteRenderer). They keep their materials, colours and sprites and draw nothing.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] m_Materials = new Material[0];
		[NonSerialized] bool instanced;

		/// <summary>
		/// This renderer's own copies of its materials: the first read replaces the shared assets by
		/// copies, so changes touch this renderer only. A renderer without material gets a default one.
		/// </summary>
		public Material[] materials
		{
			get { MakeInstances(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); instanced = true; }
		}
		public Material material
		{
			get { MakeInstances(); return m_Materials[0]; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; instanced = true; }
		}

		void MakeInstances()
		{
			if (m_Materials.Length == 0) { m_Materials = new Material[] { new Material((Shader)null) { name = "Default-Material" } }; instanced = true; }
			if (instanced) return;
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null)
				{
					Material copy = new Material(m_Materials[i]);
					copy.name = m_Materials[i].name + " (Instance)";
					m_Materials[i] = copy;
				}
			instanced = true;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
