/*
 * Start runs a coroutine that waits one second; once called, rotate sets a random rotation and
 * calls itself again every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class testCollider : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(Example());
	}
	
	IEnumerator Example ()
	{
		 yield return new WaitForSeconds(1);
	}

	void rotate ()
	{
		transform.rotation = Random.rotation;
		Invoke ("rotate" , 0.2f);
	}


	void OnTriggerEnter2D(Collider2D col)
	{
    	
	}

	void OnCollisionEnter2D(Collision2D col)
	{

	}
}
