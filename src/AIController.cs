/*
 * Moves a school of spawned fish in the XY plane from a steering sum applied in LateUpdate. Each
 * fish adds a pull toward the leader (Agents[0]), a push away from close neighbours, a forward ray
 * push, and a push from each registered obstacle. Only the leader seeks the FlowingPath waypoints,
 * which are offsets from this object's position. The summed velocity is normalized, so every
 * moving fish advances exactly MAX_VELOCITY units per frame. The controller destroys itself once
 * all its fish are gone.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIController : MonoBehaviour {

	public GameObject Fish;
	public int FishCount;

	List<FlockingFish> Agents = new List<FlockingFish>();
	int leaderindex = 0;
	private Transform player;

	public float MAX_SEE_AHEAD = 7.0f;
	public float MAX_LEADER_FORCE = 0.01f ;
	public float TARGET_MAXSPEED = 0.02f;
	public float BETWN_FORCE= 0.07f;
	public float SEPERATION_DIST= 10f;
	public float OBSTACLE_MAXFORCE = 0.1f; 
	public float OBSTACLE_RADIUS = 20;
	public float MAX_VELOCITY = 0.25f;
	private float MaxVel = 1f;
	public List<Transform> obstacles = new List<Transform>();
	/// <summary>
	/// Waypoints are offsets from this object; GenerateFishes reads index 0, so at least one entry
	/// is needed.
	/// </summary>
	public Vector3[] FlowingPath = new  Vector3[1];

	void Awake(){
		player = Player.Instance.transform;
		// The player counts as an obstacle, so fish steer around it like any other listed
		// Transform.
		AddObstacles (Player.Instance.transform);
	}
	void Start () {
		GenerateFishes ();
	}

	void GenerateFishes(){
	
	for (int i = 0; i < FishCount; i++) {
			GameObject fishObject = Instantiate (Fish);
			fishObject.transform.SetParent (transform);
			FlockingFish agent = new FlockingFish ();
			agent.fish = fishObject.transform;
			// Every fish starts on the first waypoint; neighbour separation then spreads them
			// apart.
			agent.finalposition = FlowingPath[0] + transform.position;
			Agents.Add (agent);
		}
	}

	public void AddObstacles(Transform obj){
		obstacles.Add (obj);
	}

	public void ClearObstacles(){
		obstacles.Clear ();
	}

	void LateUpdate () {
		if (Agents.Count > 0) {
			for (int i = 0; i < Agents.Count; i++) {
				// At most one destroyed fish is dropped per frame, because the loop breaks after
				// RemoveAt shifts the indices.
				if( !Agents [i].fish) {
					Agents.RemoveAt (i);
					break;
				}
			}
		} else {
			Destroy (gameObject);
		}
		if (player == null) {
			return;
		} 
		for (int i = 0; i < Agents.Count; i++) {
			FlockingFish ag = Agents[i];
			Vector3 result =  Vector3.zero ;
			result += FollowLeader(i,0); 
			result += NeighbouringForce (i);
			result += GetFollowPath(ref ag );
			result += GetObsticleForces ( ag.fish.transform);

			if (obstacles.Count > 0) {
				for (int j = 0; j < obstacles.Count; j++) {
					result += AvoidanceForce (ag.fish.position, ag.velocity, obstacles [j].position);
				}
			}

			ag.velocity = result + ag.velocity;
			ag.velocity = Truncate (ag.velocity, MaxVel);
			// Normalizing after Truncate sets the length to 1 whatever the sum was; a zero sum
			// stays zero and the fish stays still.
			ag.velocity.Normalize ();

			ag.velocity = ag.velocity * MAX_VELOCITY;
			ag.finalposition += ag.velocity;
			// Fish stay on z = 0, and their heading becomes a z rotation from the velocity's
			// angle.
			ag.finalposition.z = 0;
			ag.fish.position = ag.finalposition;
			float angle = GetAngle (ag.velocity);
			Vector3 a = ag.fish.eulerAngles;
			a.z = angle;
			ag.fish.eulerAngles = a;
			Agents[i] = ag;
		}
	} 

	Vector3 Truncate (Vector3 a, float Max) {
		// Example: magnitude 4 with Max 1 gives scale 0.25 and a length-1 result, while vectors
		// shorter than Max keep scale 1.
		float scale = Max / a.magnitude;
		scale = scale < 1.0 ? scale : 1.0f;
		a *= scale;
		return a;
	}

	Vector3 NeighbouringForce(int index ){
		Vector3 force = Vector3.zero;
		FlockingFish ag = Agents[index];

		ag .neighbourcount = 0;
		// The leader skips the neighbour scan and returns its stored force as it is.
		if (leaderindex != index) {
			for (int i = 0; i < Agents.Count; i++) {
				if(ag.fish != Agents[i].fish){
					if (GetDistance (ag.fish.position, Agents [i].fish.position) < SEPERATION_DIST) {
						// This adds up the offsets away from every fish within SEPERATION_DIST,
						// averages them, and sets the length to BETWN_FORCE.
						ag.force.x += (ag.fish.position.x - Agents [i].fish.position.x);
						ag.force.y += (ag.fish.position.y - Agents [i].fish.position.y);
						ag.neighbourcount ++;}}}
			if (ag.neighbourcount != 0) {
				ag.force.x /= ag.neighbourcount;
				ag.force.y /= ag.neighbourcount;}
			ag.force.Normalize ();
			ag.force = ag.force * BETWN_FORCE;}
		force = ag.force;
		return force;
	}

	Vector3 GetObsticleForces(Transform fish){
		Vector3 force = Vector3.zero;
		Debug.DrawLine (fish.position, fish.position + fish.forward * 10.0f, Color.blue);
		// A hit within 10 units along forward gives a force of length 10 pointing backward;
		// otherwise the result is zero.
		if(Physics.Raycast (fish.position, fish.forward , 10f)){
			force += -fish.forward * 2f;
		}
		force = force.normalized * 10.0f;
		force.z = 0f;
		return force;
	}

	/// <summary>
	/// The parameter hides the field of the same name, and the caller passes 0.
	/// </summary>
	Vector3 FollowLeader(int index,int leaderindex){
		Vector3 res = Vector3.zero;
		if(index != leaderindex){
		FlockingFish ldr = Agents[leaderindex];
		Vector3 Pos = ldr.fish.position -  Agents[index].fish.position;
		float dist = GetDistance ( ldr.fish.position , Agents[index].fish.position);
		// The pull grows with distance: 20 units away with MAX_LEADER_FORCE 0.01 gives 0.01 × 10 =
		// 0.1.
		res = Pos.normalized * MAX_LEADER_FORCE * (dist / 2);}
		return res;
	}

	Vector3 GetFollowPath(ref FlockingFish fish){
		Vector3 R = Vector3.zero;

		// The index wraps to 0 after the last waypoint, so the leader loops the path.
		if (fish.pathindex > FlowingPath.Length-1) {
			fish.pathindex = 0;}

		if (fish.fish == Agents[leaderindex].fish)//fish is leader 
		{} else {
			return R;}

		Vector3 pathpos = transform.position + FlowingPath [fish.pathindex];
		// Within 25 units the leader moves on to the next waypoint, while still steering toward
		// the current one this frame.
		if (GetDistance (pathpos, fish.fish.position) < 25f) {
			fish.pathindex += 1;}

		R = (pathpos - fish.fish.position ).normalized * TARGET_MAXSPEED;

		return R;
	}

	Vector3 AvoidanceForce (Vector3 position , Vector3 velocity , Vector3 obstacle) {

		Vector3 oforce = Vector3.zero;
		// Example: velocity length 0.25 × 7 puts the probe 1.75 units ahead. If that probe is
		// within OBSTACLE_RADIUS of the obstacle, it is pushed directly away from it.
		Vector3 ahead = position + velocity * MAX_SEE_AHEAD;
		if (GetDistance (ahead, obstacle) <OBSTACLE_RADIUS) {
			Vector3 force = (ahead - obstacle).normalized * OBSTACLE_MAXFORCE;
			oforce = force;
		}
		return oforce;
	}

	float GetAngle (Vector3 dirvec){
		float angle  = Mathf.Atan2(dirvec.y , dirvec.x) * Mathf.Rad2Deg;
		return angle;
	}

	/// <summary>
	/// Measures only x and y, which matches the flattened movement.
	/// </summary>
	float GetDistance(Vector3 d1 , Vector3 d2){
		float dista =  Mathf.Sqrt((d2.y - d1.y)*(d2.y - d1.y)+(d2.x - d1.x)*(d2.x - d1.x));
		return dista;
	}
}
