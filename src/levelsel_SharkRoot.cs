/*
 * Moves the object around a looped list of waypoints at a speed picked once in Awake between the
 * min and max values. Each FixedUpdate steps it toward the current waypoint and slerps it toward
 * that waypoint's rotation. Needs at least one waypoint.
 */
using UnityEngine;

public class levelsel_SharkRoot : MonoBehaviour 
{
    public Transform[] Waypoint;
	public float movingSpeedMin = 6f;
    public float movingSpeedMax = 10f;
    float distance;
    float SharkDistance;
    float RespawnDistance;
    int nextPoint = 1;
    int currentPoint;
	int touchedPoint;
    public float rotationTime = 10f;
	public bool startFromFirstPoint;
	float randomSpeed;

	void Awake()
	{
		randomSpeed = Random.Range(movingSpeedMin, movingSpeedMax);
	}

    void OnEnable()
    {

    }

    void FixedUpdate()
    {
      	SharkDistance = Vector3.Distance(transform.position, transform.position);
        distance = Vector3.Distance(transform.position, Waypoint[currentPoint].transform.position);
        // Arriving within 0.1 units moves the target on and wraps after the last index; with 3
        // waypoints the targets run 1, 2, 0, 1, and so on.
        if (distance <= 0.1f && currentPoint != nextPoint)
        {
            currentPoint = nextPoint;
			// When the target wraps to 0 and startFromFirstPoint is set, the object snaps onto
			// waypoint 0 instead of travelling there.
			if(nextPoint == 0 && startFromFirstPoint)
			transform.position = Waypoint[0].transform.position;

          if (nextPoint < Waypoint.Length)
            {
                nextPoint = nextPoint + 1;

                if (nextPoint >= Waypoint.Length)
                {
                    nextPoint = 0;
                }
            }
        }


        transform.position = Vector3.MoveTowards(transform.position, Waypoint[currentPoint].transform.position, Time.deltaTime * randomSpeed);
        transform.rotation = Quaternion.Slerp(transform.rotation, Waypoint[currentPoint].transform.rotation, Time.deltaTime * rotationTime);
    }
}
