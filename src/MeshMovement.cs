/*
 * Flips the attached mesh to face the other way each time the left mouse button is pressed. Update
 * detects the click, and ReverseNormals then negates every normal and reverses each triangle's
 * winding on the MeshFilter's mesh.
 */
using UnityEngine;

public class MeshMovement : MonoBehaviour
{
	public Camera maincam;

	private Mesh mesh;

	private Vector3[] vertices;

	private Vector3[] targetVertices;

	private int i;

	private Vector3 vertex;

	[SerializeField]
	private float speed;

	[SerializeField]
	private float scale;

	[SerializeField]
	private float multiplier;

	private bool _isup;

	private bool savedval;

	private void Start()
	{
		CheckDir();
	}

	private void CheckDir()
	{
		bool flag = false;
		if (maincam.transform.position.y > transform.position.y)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
	}

	private void ReverseNormals()
	{
		MeshFilter meshFilter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		if (meshFilter != null)
		{
			Mesh mesh = meshFilter.mesh;
			Vector3[] normals = mesh.normals;
			for (int i = 0; i < normals.Length; i++)
			{
				normals[i] = -normals[i];
			}
			mesh.normals = normals;
			for (int j = 0; j < mesh.subMeshCount; j++)
			{
				int[] triangles = mesh.GetTriangles(j);
				// Swapping the first two indices of each triangle reverses its winding so the face
				// renders from the other side. For example, the triangle (0,1,2) becomes (1,0,2).
				for (int k = 0; k < triangles.Length; k += 3)
				{
					int first = triangles[k];
					triangles[k] = triangles[k + 1];
					triangles[k + 1] = first;
				}
				mesh.SetTriangles(triangles, j);
			}
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ReverseNormals();
		}
	}
}
