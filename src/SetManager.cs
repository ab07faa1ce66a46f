using UnityEngine;

public class SetManager : MonoBehaviour {

	public GameObject cub;
	private GameObject plane1;
	private Vector3[] vertices;
	private int [] tris;
	private Vector2[] uvs;
	private int indx = 0;
	// Use this for initialization
	void Start () {
		// The surface is built at runtime and takes cub's position and material.
		plane1 = new GameObject ();
		plane1.AddComponent<MeshFilter> ();
		plane1.AddComponent<MeshRenderer> ();
		CreateGrid	(5,100);
		// Grid vertices lie in the local YZ plane; turning it by 90 on z and then on y lays it flat,
		// facing up, with its columns along world x.
		plane1.transform.eulerAngles = new Vector3 (0, 90, 90);
		plane1.transform.position = cub.transform.position;
		plane1.AddComponent<RippleAnimator> ();
		plane1.AddComponent<BoxCollider> ();
	}

	/// <summary>
	/// Vertex index = row*cols + column, with a quadsize of 2 between vertices.
	/// </summary>
	void CreateGrid(int rows, int cols){
		int quadsize = 2;
		vertices = new Vector3[rows*cols];
		// Sized for six indices per vertex, which is more than the (rows-1)*(cols-1) quads need;
		// the unused tail stays 0.
		int indexCount = vertices.Length*6; //divisible by 6
		tris = new int[indexCount];
		uvs = new Vector2[rows*cols];
		for (int i = 0 ; i < rows  ; i++) {
			for (int j = 0; j < cols; j++) {
				Vector3 vertex = new Vector3(0,i*quadsize,j*quadsize);
				vertices [indx] = vertex;	indx++;
			}}
		int traintriangles = 0; 
		for (int i = 0; i < vertices.Length; i++) {
			// Skips the last row and the last column, which have no quad to their upper right.
			if (i < vertices.Length - cols && (i+1)%cols != 0){
			//a
				tris [traintriangles] = i;traintriangles++;
				tris [traintriangles] = i+cols;traintriangles++;
				tris [traintriangles] = i+1;traintriangles++;
			//b
				tris [traintriangles] = i+cols;traintriangles++;
				tris [traintriangles] = i+cols+1;traintriangles++;
				tris [traintriangles] = i+1;traintriangles++;
			}}
		for (int i = 0 ; i < vertices.Length ; i++) {
			
			// U runs along the columns and V along the rows, each from 0 to 1.
			uvs [i] = new Vector2( (float)(i%cols)/(cols-1) , (float)(i/cols)/(rows-1)  );
		}
		Mesh mesh = new Mesh ();
		mesh.vertices = vertices;
		mesh.triangles = tris;
		mesh.uv = uvs;
		plane1.GetComponent<MeshFilter> ().mesh = mesh;
		plane1.GetComponent<MeshRenderer> ().material = cub.GetComponent<MeshRenderer> ().material;
	}
}
