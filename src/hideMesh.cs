using UnityEngine;

public class hideMesh : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Hides only the renderer. The object and its other components stay active.
		transform.GetComponent<MeshRenderer>().enabled = false;
	}

	void play ()
	{

	}
}
