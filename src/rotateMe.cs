using UnityEngine;

public class rotateMe : MonoBehaviour 
{
	public bool XX;
	public bool YY;
	public bool ZZ;

	public float speed = 10f;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Rotates by speed degrees every frame on the first flagged axis, so the rate depends on
		// frame rate.
		if (XX) 
		{
			transform.Rotate (speed, 0, 0);
		} 
		else if (YY) 
		{
			transform.Rotate (0, speed, 0);
		} 
		else if (ZZ) 
		{
			transform.Rotate (0, 0, speed);
		}
		else
		{
		}
	}
}
