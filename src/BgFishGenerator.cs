/*
 * Spawns a school of fish from one randomly chosen FlockingProps entry and steers it every
 * LateUpdate. GenerateFlockers creates the fish as children of this object and records each fish's
 * steering state in the AI list. AIUpdater then moves them: the first entry wanders toward random
 * targets inside the boundary box, and the rest follow it. Every fish pushes away from close
 * neighbours and from raycast hits, its speed is capped at the chosen entry's MaxVelocity, and its
 * z is pinned to Zposition. The chosen index prefabcount is shared state that AIUpdater reads
 * after spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgFishGenerator : MonoBehaviour {
	private Transform player;
	public int left;
	public int right;
	public int top;
	public int bottom;
	private bool _blockpaused = false;
	private bool _startgenerate;
	public int Zposition=0;
	private int prefabcount;
	public FlockingProps[] flockingBehaviour;
	List<ControlProperties> AI = new List<ControlProperties>();
	/// <summary>
	/// Per-fish steering state; since it is a struct, AIUpdater edits a copy and must write it back
	/// into the list.
	/// </summary>
	public struct ControlProperties
	{
		public Vector3 position;
		public Vector3 velocity;
		public Vector3 steering;
		public Vector3 target;
		public GameObject fish;
		public GameObject innerfish;
	}
	private int _regeneratetimer=10;
	private int _screenhalfsize=100;
	private int leftboundary;
	private int rightboundary;
	private int topboundary;
	private int bottomboundary;
	public  int  fishseperationdist=10;
	public float minSize=0.3f;
	public float maxSize=0.5f;
	public float maxVelocity = 0.5f;
	public float minVelocity = 0.5f;
	private int _timer;
	private int Count;
	// Use this for initialization
	void Start () {
		GenerateAtRandomTime();
		// Boundaries are the generator's position truncated to whole units plus each offset; for
		// example, x 12.7 with right 150 gives a right boundary of 162.
		leftboundary = (int)transform.position.x+ left;
		rightboundary = (int)transform.position.x+ right;
		topboundary = (int)transform.position.y+ top;
		bottomboundary = (int)transform.position.y+bottom;
	}
	void GenerateAtRandomTime()
	{
		_regeneratetimer=0;
		Invoke("GenerateFlockers",_regeneratetimer);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		 _timer++;
		if(_blockpaused)
		{
			return;
		}
		AIUpdater();
	}
	void ShowChildren(bool act)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if(i==0)continue;
			transform.GetChild(i).gameObject.SetActive(act);
		}
	}
	void GenerateFlockers()
	{
		// The integer overload excludes the upper bound, so this picks an index from 0 to
		// Length-1.
		prefabcount=UnityEngine.Random.Range(0,flockingBehaviour.Length);
		if(prefabcount >flockingBehaviour.Length)
		{
			prefabcount=flockingBehaviour.Length-1;
		}
		flockingBehaviour[prefabcount].MaxVelocity =UnityEngine.Random.Range (minVelocity,maxVelocity);
		if(flockingBehaviour[prefabcount].RandomFishCount)
		{
			// Gives 5, 6 or 7 fish, since the upper bound is excluded.
			Count = UnityEngine.Random.Range(5,8);
		}else
		{
			Count = flockingBehaviour[prefabcount].MaxFishCount;
		}
		for (int i = 0; i < Count; i++)
		{
			ControlProperties tmpControl = new ControlProperties();
			tmpControl.fish = Instantiate(flockingBehaviour[prefabcount].FishPrefab,transform.GetChild(0).position,Quaternion.identity);
			tmpControl.innerfish = tmpControl.fish.transform.GetChild(0).gameObject;
			// The simulated position starts at the generator itself rather than at child 0, so the
			// first update moves every fish there.
			tmpControl.position = transform.position;
			// The first target is the spawn point, so on its first update the leader is within 50
			// units of it and draws a new random target.
			tmpControl.target = tmpControl.fish.transform.position;
			tmpControl.target.z = Zposition;
			AI.Add(tmpControl);
			tmpControl.fish.transform.SetParent(transform);
			float fscale = UnityEngine.Random.Range(minSize,maxSize);
			tmpControl.fish.transform.localScale = new Vector3(fscale,fscale,fscale);
		}
		_startgenerate = false;
	}
	void AIUpdater()
	{
		// Destroyed fish leave the list before the flock moves, so no index shifts mid-loop.
		AI.RemoveAll(cp => !cp.fish);
		for (int i = 0; i < AI.Count; i++) 
		{
			if(AI[i].fish)
			{
				ControlProperties cp = AI[i];
				cp.steering = new Vector3(0f,0f,0f);
				
				// Only the first fish in the list aims at targets; the others follow it as the
				// leader.
				if(i==0)
				{
					cp.steering += AimTarget(ref cp);
					cp.steering += NeighbouringForces(ref cp);
				}else
				{
					cp.steering += NeighbouringForces(ref cp);
					// AI[0] is the live leader; destroyed fish were removed before the loop.
					cp.steering += FollowLeader(AI[0].fish.transform.position, cp);
				}
				// Steering and the look-ahead push add into velocity before the cap, so the cap
				// bounds the combined result.
				cp.velocity += cp.steering;
				cp.velocity += LookAhead(cp);
				cp.velocity = Truncate(cp.velocity,flockingBehaviour[prefabcount].MaxVelocity);
				cp.position =cp.position +cp.velocity;
				cp.position.z = Zposition;
				cp.fish.transform.position = cp.position;
				RotationUpdate(cp);
				// Writes the modified copy back; without this, the new velocity, position and any
				// new leader target would be lost.
				AI[i] = cp;
			}
		}
	}
	Vector3 LookAhead(ControlProperties cp)
	{
		Vector3 force = new Vector3(0f,0f,0f);
		RaycastHit raypoint;
		// Casts 20 units along the heading and, on a hit, pushes at 0.25 directly away from the
		// hit point.
		if(Physics.Raycast (cp.fish.transform.position,cp.velocity.normalized,out raypoint,20f))
		{
			if(raypoint.collider)
			{
				Vector3 dir = (raypoint.point - cp.fish.transform.position).normalized;
				force = -dir * 0.25f;
			}
		}
		return force;
	}
	Vector3 RestrictBoundaries(Vector3 pos)
	{
		if (pos.x < leftboundary) pos.x = leftboundary;
		if (pos.x > rightboundary) pos.x = rightboundary;

		if (pos.y > topboundary)		pos.y = topboundary;
		if (pos.y < bottomboundary) pos.y = bottomboundary;
		return pos;
	}
	Vector3 FollowLeader(Vector3 leaderpos,ControlProperties cp)
	{
		Vector3 force = new Vector3(0,0,0);
		Vector3 dir = (leaderpos - cp.fish.transform.position).normalized;
		force = dir * 0.05f;
		return force;
	}
	void RotationUpdate(ControlProperties cp)
	{
		Vector3 direction = cp.velocity.normalized;
		cp.fish.transform.rotation =  Quaternion.Lerp(cp.fish.transform.rotation,Quaternion.LookRotation(direction),0.1f);
	}
	Vector3 AimTarget(ref ControlProperties cp)
	{
		if(GetDistance(cp.fish.transform.position,cp.target)<50)
		{
			// With the integer overload, the offsets run from -200 to 199 around the generator.
			float left_right =UnityEngine.Random.Range(-200, 200); 
			float up_down = UnityEngine.Random.Range(-200, 200);
			cp.target = transform.position+ new Vector3(left_right,up_down,0);
			// An axis that falls outside the box snaps back to the generator's coordinate, not to
			// the edge; with generator x 0, right boundary 150 and offset 180, the target x
			// becomes 0.
			if(cp.target.x < leftboundary)
				cp.target.x = transform.position.x;
			if(cp.target.x>rightboundary)
				cp.target.x = transform.position.x;
			if(cp.target.y>topboundary)
				cp.target.y = transform.position.y;
			if(cp.target.y < bottomboundary)
				cp.target.y = transform.position.y;
		}
		Vector3 force = new Vector3 (0,0,0);
		Vector3 dir = (cp.target - cp.fish.transform.position).normalized;
		force = dir * 0.05f;
		return force;
	}
	Vector3 AvoidanceForce(Vector3 position, Vector3 velocity, Vector3 obs)
	{
		Vector3 force = Vector3.zero;
		// Projects five velocity steps ahead and pushes away at 0.15 when that point is within 25
		// units of obs in x and y.
		Vector3 ahead = position + velocity * 5;
		if (GetDistance(ahead, obs) < 25)
		{
			force = (ahead - obs).normalized * 0.15f;
		}
		return force;
	}
	Vector3 Truncate(Vector3 vel,float MaxVel)
	{
		// Only ever shrinks: with MaxVel 0.5, a magnitude of 2 gives scale 0.25 and a length of
		// 0.5, while a magnitude of 0.2 gives 2.5, which is clamped to 1 and leaves the velocity
		// unchanged.
		float scale = MaxVel/ vel.magnitude;
		scale = scale > 1.0f ? 1.0f : scale;
		vel *= scale;
		return vel;
	}
	Vector3 NeighbouringForces(ref ControlProperties cp)
	{
		Vector3 force = new Vector3(0,0,0);
		for (int i = 0; i < AI.Count; i++) 
		{
			if(!AI[i].fish)
			{
				// Drops at most one destroyed fish per call and stops scanning, so neighbours after
				// it add no separation force that call.
				AI.RemoveAt(i);
				break;
			}
			if(cp.fish != AI[i].fish)
			{
				if(GetDistance(cp.fish.transform.position,AI[i].fish.transform.position)<fishseperationdist)
				{
					Vector3 dir = (AI[i].fish.transform.position - cp.fish.transform.position).normalized;
					// Each close neighbour replaces the force instead of adding to it, so the last
					// one found within fishseperationdist decides the push.
					force = (-dir)* 0.055f;
				}
			}
		}
		return force;
	}
	float GetDistance(Vector3 d1,Vector3 d2)
	{
		// Planar distance that ignores z: (0,0,5) to (3,4,0) gives 5.
		float d = Mathf.Sqrt((d2.y-d1.y)*(d2.y-d1.y)+(d2.x-d1.x)*(d2.x-d1.x));
		return d;
	}
}
