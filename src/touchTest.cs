using UnityEngine;

public class touchTest : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touches.Length > 0) 
		{
			if (Input.GetTouch (0).phase == TouchPhase.Moved) 
			{
				// Rolls around Z by one degree per pixel of horizontal drag in the first touch.
				transform.rotation *= Quaternion.AngleAxis (Input.GetTouch (0).deltaPosition.x, Vector3.forward);
			}
		}
	}
}
