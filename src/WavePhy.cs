using UnityEngine;

public class WavePhy : MonoBehaviour {

	public Transform point;
	private float velocities;
	private float acceleration;
	private float Height;
	private float TargetHeight = 3f;
	private float k = 0.6f;
	private float damp = 0.5f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 position = point.position;
		// Spring with damping toward y = 0; TargetHeight and Height are not read here.
		acceleration = -(position.y * k) - damp * velocities;
		position.y += velocities;
		point.position = position;
		velocities += acceleration;
	}
}
