/*
 * For each arrow key held, moves the Rigidbody2D one unit along X or Y from the transform's
 * position, using a separate MovePosition call per key.
 */
using UnityEngine;

public class test2dCollider : MonoBehaviour 
{
	public Rigidbody2D rb;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Steps are per frame and not scaled by Time.deltaTime, so speed follows frame rate.
		if(Input.GetKey(KeyCode.RightArrow))
		{
		Vector3 newPos = this.transform.position;
				newPos.x = newPos.x + 1;
				rb.MovePosition(newPos);
		}

		if(Input.GetKey(KeyCode.LeftArrow))
		{
		Vector3 newPos = this.transform.position;
				newPos.x = newPos.x - 1;
				rb.MovePosition(newPos);
		}

		if(Input.GetKey(KeyCode.UpArrow))
		{
		Vector3 newPos = this.transform.position;
				newPos.y = newPos.y + 1;
				rb.MovePosition(newPos);
		}

		if(Input.GetKey(KeyCode.DownArrow))
		{
		Vector3 newPos = this.transform.position;
				newPos.y = newPos.y - 1;
				rb.MovePosition(newPos);
		}
	}
}
