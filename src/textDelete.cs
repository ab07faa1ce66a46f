using UnityEngine;

public class textDelete : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		  // Points the forward axis at the main camera every frame. Needs a camera tagged
		  // MainCamera.
		  transform.LookAt(Camera.main.transform);    
	}
}
