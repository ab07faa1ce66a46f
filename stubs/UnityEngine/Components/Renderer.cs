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

		/// <summary>The assets as assigned, shared with every renderer that uses them.</summary>
		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
		}
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; instanced = false; }
		}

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

		/// <summary>World-space box around what this renderer would draw (a point at the object when it has no mesh).</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// World-space box around a mesh's local box placed by this object's transform.
		internal Bounds MeshBounds(Mesh mesh)
		{
			if (mesh == null) return new Bounds(transform.position, Vector3.zero);
			Bounds local = mesh.bounds;
			Vector3 c = local.center, e = local.extents;
			Bounds world = new Bounds(transform.TransformPoint(c - e), Vector3.zero);
			for (int i = 1; i < 8; i++)
				world.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z)));
			return world;
		}
	}

	public class MeshRenderer : Renderer
	{
		public override Bounds bounds
		{
			get { MeshFilter f = GetComponent<MeshFilter>(); return MeshBounds(f != null ? f.sharedMesh : null); }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public override Bounds bounds { get { return MeshBounds(sharedMesh); } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}
}
