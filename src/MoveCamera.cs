/*
 * Adds a Rigidbody to this object at Awake and switches its gravity off; Update and FixedUpdate do
 * nothing.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
	private Vector3 mouseOrigin;

	private bool isPanning;

	private bool isMoving;

	public float panSpeed = 360f;

	public float panDrag = 3.5f;

	private void Awake()
	{
		gameObject.AddComponent<Rigidbody>();
		GetComponent<Rigidbody>().useGravity = false;
	}

	private void Update()
	{
	}

	private void FixedUpdate()
	{
	}
}
