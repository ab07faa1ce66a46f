/*
 * Drives a vehicle around a loop of four waypoints, moving in local space and copying each
 * target's rotation. index holds the current waypoint and cycles 1 to 4, then back to 1.
 */
using UnityEngine;

public class TrafficVehicles : MonoBehaviour {


	public int index=1;
	public float speed=5;
	public GameObject position_1;

	public GameObject position_2;


	public GameObject position_3;



	public GameObject position_4;



	public GameObject position_5;

	private Vector3 initialPos;

	void FixedUpdate()
	{


		if (index == 1) {
	float dist =	Vector3.Distance (transform.localPosition, position_1.transform.localPosition);
			// The arrival check runs before the move, so the switch to the next waypoint happens
			// one physics step after the vehicle reaches this one.
			if (dist <= 0) {
				index = 2;
			}
			// Each step covers at most speed times the fixed timestep, e.g. 5 × 0.02 = 0.1 units,
			// and MoveTowards lands exactly on the target, so the distance does reach 0.
			transform.localPosition = Vector3.MoveTowards (transform.localPosition,position_1.transform.localPosition, Time.deltaTime * speed);
			transform.rotation = position_1.transform.rotation;
		}

		else if (index == 2) {
			
			float dist =	Vector3.Distance (transform.localPosition, position_2.transform.localPosition);
			if (dist <= 0) {
				index = 3;
			}
			transform.localPosition = Vector3.MoveTowards (transform.localPosition,position_2.transform.localPosition, Time.deltaTime * speed);
			transform.rotation = position_2.transform.rotation;
		}

		else if (index == 3) {
			float dist =	Vector3.Distance (transform.localPosition, position_3.transform.localPosition);
			if (dist <= 0) {
				index = 4;
			}
			transform.localPosition = Vector3.MoveTowards (transform.localPosition,position_3.transform.localPosition, Time.deltaTime * speed);
			transform.rotation = position_3.transform.rotation;		}

		else if (index == 4) {
			float dist =	Vector3.Distance (transform.localPosition, position_4.transform.localPosition);
			if (dist <= 0) {
				index = 1;
			}
			transform.localPosition = Vector3.MoveTowards (transform.localPosition,position_4.transform.localPosition, Time.deltaTime * speed);
			transform.rotation = position_4.transform.rotation;
		}




	}
}
