using UnityEngine;

public class randomRotation : MonoBehaviour 
{
	public bool XX;
	public bool YY;
	public bool ZZ;
	float speed = 10f;
	// Use this for initialization
	void Start () 
	{
		// The integer range gives 8 to 11 degrees per frame, so the spin rate depends on frame
		// rate.
		speed = Random.Range(8,12);
	}

	void makeTrue ()
	{

	}

	// Update is called once per frame
	void Update () 
	{
		// Only the first flag that is set is used.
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
