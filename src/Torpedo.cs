/*
 * Launches the body horizontally at speed each time it is enabled; a later Speed change applies
 * only on the next enable.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Torpedo : MonoBehaviour
{
	
	private Rigidbody2D rb;
	[SerializeField] private float speed = 10f;

	public float Speed
	{
		get { return speed; }
		set { speed = value; }
	}

	void Start ()
	{
		
	}

	void OnEnable()
	{
		rb = GetComponent<Rigidbody2D>();
		rb.velocity = new Vector2(speed, 0);

	}
	
}
