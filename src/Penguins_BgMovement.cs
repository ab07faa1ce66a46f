/*
 * Shuttles the object between two targets in local space at 3 units per second, easing its y angle
 * to 180 toward the first and 0 toward the second.
 */
using UnityEngine;

public class Penguins_BgMovement : MonoBehaviour {

	public GameObject position_1, position_2;

	float distance, SharkDistance, RespawnDistance;

	public bool movable = true, canRotate = true;

	/// <summary>
	/// 1 targets position_1, 2 targets position_2; other values leave the object still.
	/// </summary>
	public int index = 1;

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
	}
	
	void FixedUpdate ()
	{
		if(!movable)
		{
			return;
		}
	
		float distance;

		if (index == 1) 
		{
			distance = Vector3.Distance (transform.localPosition, position_1.transform.localPosition);
			// MoveTowards lands exactly on the target, so distance reaches zero; checked before
			// moving, the switch comes one step after arrival.
			if(distance <= 0.0f)
			{				
				index = 2;
			}

			transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, 180, transform.localEulerAngles.z), Time.deltaTime);

			transform.localPosition = Vector3.MoveTowards (transform.localPosition, position_1.transform.localPosition, Time.deltaTime * 3.0f);
		}
		else if (index == 2) 
		{
			distance = Vector3.Distance (transform.localPosition, position_2.transform.localPosition);
			if(distance <= 0.0f)
			{				
				index = 1;
			}

			transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, 0, transform.localEulerAngles.z), Time.deltaTime);

			transform.localPosition = Vector3.MoveTowards (transform.localPosition, position_2.transform.localPosition, Time.deltaTime * 3.0f);
		}


	}
}
