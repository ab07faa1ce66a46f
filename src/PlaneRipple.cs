/*
 * Reads a mesh's vertices and triangles. On start it places a TextMesh clone showing each vertex's
 * index at that vertex, and in the editor it outlines one triangle in red.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaneRipple : MonoBehaviour
{
   public TextMesh txt;
    Mesh mesh;
    int vertexcount;
    Vector3[] vertexarr;
    public AnimationCurve mcurve;
    float[] timers;
    List<int> tris;
    void Start()
    {
        // .mesh returns this renderer's own mesh instance, and its vertices are copied into the
        // vertices field.
        mesh = GetComponent<MeshFilter>().mesh;
        vertices = mesh.vertices;
        tris =new List<int>(mesh.triangles);

        for (int i = 0; i < vertices.Length; i++)
        {
            var label =  Instantiate(txt.gameObject);
            label.GetComponent<TextMesh>().text = i.ToString();
            // Vertex positions are local, so adding only transform.position ignores the object's
            // rotation and scale.
            label.transform.position = vertices[i] + transform.position;
        }

    }
    Vector3[] vertices;
    int[] triangles;
    private void OnDrawGizmos()
    {
        // Triangles occupy three consecutive indices, so 3 selects the second triangle: entries 3,
        // 4 and 5.
        int tri = 3;
        for (int i = 0; i < 1; i++)
        {
            
                // The shared mesh is read again on every gizmo pass, so the outline follows the
                // current geometry.
                mesh = GetComponent<MeshFilter>().sharedMesh;
                vertices = mesh.vertices;
                triangles = mesh.triangles;


                Gizmos.color = Color.red;
                Gizmos.DrawLine(vertices[triangles[tri]] + transform.position, vertices[triangles[tri + 1]] + transform.position);
                Gizmos.DrawLine(vertices[triangles[tri + 1]] + transform.position, vertices[triangles[tri + 2]] + transform.position);
                Gizmos.DrawLine(vertices[triangles[tri + 2]] + transform.position, vertices[triangles[tri]] + transform.position);
            }

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < tris.Count; i += 1)
            {
            }
        }
    }
}
