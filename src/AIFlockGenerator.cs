/*
 * Moves a flock of fish within a rectangle set by the left, right, top and bottom offsets from
 * this object's start position, and switches it on or off depending on how close the player is.
 * Once every 41 frames, LateUpdate checks the player against that rectangle widened by
 * _screenhalfsize: when the player is outside, HideChildren returns the children to the
 * PoolManager; when inside, ShowChildren pulls pooled flockers in and GetFromChilds wraps them in
 * ControlProperties. While the flock is not blocked, AIUpdater steers each fish and removes dead
 * entries, returning them to the pool one second later. With AutoGenerate, fish are also
 * instantiated from flockingBehaviour prefabs through a delayed Invoke of GenerateFlockers.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AIFlockGenerator : MonoBehaviour {
	/// <summary>
	/// Per-fish steering state, shared by reference with the fish's Flocker component through
	/// controlprops, so a fish that comes back from the pool can reuse it. A false _isalive makes
	/// AIUpdater drop the entry.
	/// </summary>
	public class ControlProperties{
        public Vector3 position;
        public Vector3 velocity;
        public Vector3 steering;
        public Vector3 target;
     
        public GameObject fish;
		public GameObject innerfish;
		  public bool _isalive;
     

    }

	private PoolManager pooler;

    /// <summary>
    /// List order matters: index 0 is the leader that the others follow, so removing an entry can
    /// hand leadership to the next one.
    /// </summary>
    private List<ControlProperties> AI=new List<ControlProperties>();
	public int left;
    public int right;
    public int top;
    public int bottom;

    private bool _blockpaused;
	private bool _onactivate;
	private bool _startgenerate;

	private int _regeneratetimer=10;

	public bool AutoGenerate=true;
	public float MaxSpeed=0.5f;


    void Start()
    {
		pooler=PoolManager.ins;

		if(AutoGenerate)
			GenerateAtRandomTime();

        // The int casts truncate, and the bounds are fixed here, so moving the object later does
        // not move them.
        leftboundary = (int)transform.position.x + left;
        rightboundary = (int)transform.position.x + right;

        topboundary = (int)transform.position.y + top;
        bottomboundary = (int)transform.position.y + bottom;

	
    }


	int prefabcount;
    [HideInInspector]
    public FlockingProps[] flockingBehaviour;


    private int leftboundary;
    private int rightboundary;

    private int topboundary;
    private int bottomboundary;
	private int _timer;
	private int _screenhalfsize=200;

    public int fishseperationdist = 10;
    /// <summary>
    /// Target flock size set by GenerateFlockers; AIUpdater schedules more fish while AI holds
    /// fewer than this.
    /// </summary>
    private int Count;

	void GenerateAtRandomTime()
	{
		_regeneratetimer=0;
		Invoke("GenerateFlockers",_regeneratetimer);
	}

    void LateUpdate()
    {
		// Pausing returns before _timer advances, so the visibility check is also suspended.
		if(GameManagers.stopAllFishes_ForPause)
			return;
		
		
		_timer++;
		if(_timer>40 && Player.Instance)
		{
			_timer=0;

			// Example: with topboundary 100, a player at y 301 is above 100 plus 200, so the flock
			// is hidden.
			if(Player.Instance.transform.position.y>topboundary+_screenhalfsize || Player.Instance.transform.position.y<bottomboundary-_screenhalfsize || Player.Instance.transform.position.x<leftboundary-_screenhalfsize || Player.Instance.transform.position.x>rightboundary+_screenhalfsize)
			{
				HideChildren();
			}
			else
			{
				ShowChildren();
			}
		}
		
		// HideChildren sets this flag and ShowChildren clears it, so steering runs only while the
		// player is near.
		if(_blockpaused)
			return;
		
		if(Player.Instance)
			AIUpdater();
    }

	void ShowChildren()
	{
		// _onactivate makes the pool hand out fish only once each time the player comes into
		// range; HideChildren clears it again.
		if(!_onactivate)
		{
			 int random=pooler.GetRandomCount();
			for(int i=0;i<random;i++)
			{
				Transform fish=pooler.GetFlockers();
				if(fish)
						fish.parent=transform;
			}
			
			// This runs after reparenting, so the fish just taken from the pool are wrapped along
			// with any existing children.
			GetFromChilds();	
			pooler.GetNextInc();	
			_onactivate=true;
			_blockpaused=false;
			
		}
	}

	void HideChildren()
	{
		if(!_blockpaused)
		{
			if(transform.childCount>0)
			{
				// The loop ends only if ReturnFlocker moves child 0 out from under this transform.
				while(transform.childCount>0)
				{
					Transform fish=transform.GetChild(0);

					pooler.ReturnFlocker(fish,fish.GetComponent<Flocker>().currentindex-1);
				}
				AI.Clear();
			}
		}
		_onactivate=false;
		_blockpaused=true;
	}



    void GenerateFlockers()
    {
        // The int overload of Random.Range excludes its maximum, so the index already falls
        // between 0 and Length minus 1.
        prefabcount = UnityEngine.Random.Range(0,flockingBehaviour.Length);

        if(prefabcount>flockingBehaviour.Length)
        {
            prefabcount = flockingBehaviour.Length-1;
        }

		// This is the speed cap AIUpdater uses while AutoGenerate is on.
		flockingBehaviour[prefabcount].MaxVelocity=UnityEngine.Random.Range(0.3f,0.5f);

        if (flockingBehaviour[prefabcount].RandomFishCount)
        {
			// Gives 6 to 9 fish, because the int maximum is excluded.
			Count = UnityEngine.Random.Range(6, 10);
        }else
        {
            Count = flockingBehaviour[prefabcount].MaxFishCount;
        }

        for (int i = 0; i < Count; i++)
        {
            ControlProperties cp = new ControlProperties();
            cp.fish = Instantiate(flockingBehaviour[prefabcount].FishPrefab, transform.position, Quaternion.identity);
			// Each prefab needs at least one child, which is stored as innerfish.
			cp.innerfish=cp.fish.transform.GetChild(0).gameObject;

			float scale=UnityEngine.Random.Range(1f,1.2f);
			cp.fish.transform.localScale=new Vector3(scale,scale,scale);
            cp.position = transform.position;
            cp.target = cp.fish.transform.position;

            AI.Add(cp);
            cp.fish.transform.SetParent(transform);
            cp._isalive = true;
            cp.fish.GetComponent<Flocker>().controlprops = cp;
            cp.fish.GetComponent<Flocker>().iscreated = true;
        }

		// Clearing this lets AIUpdater schedule the next generation.
		_startgenerate=false;
                
    }

    void GetFromChilds()
    {
        for(int i = 0; i < transform.childCount; i++)
        {
           Transform tra= transform.GetChild(i);

			// iscreated tells a pooled fish seen for the first time apart from one that already
			// carries its ControlProperties.
			if(!tra.GetComponent<Flocker>().iscreated)
			{
				ControlProperties cp = new ControlProperties();
				cp.fish = transform.GetChild(i).gameObject;
				cp.innerfish=cp.fish.transform.GetChild(0).gameObject;
				
				
				float scale=UnityEngine.Random.Range(1.2f,1.5f);
				cp.fish.transform.localScale=new Vector3(scale,scale,scale);
				// The int overload gives whole offsets from -25 to 24.
				float offsetX=UnityEngine.Random.Range(-25,25);
				float offsetY=UnityEngine.Random.Range(-25,25);
				
				Vector3 offset= new Vector3(offsetX,offsetY,0);
				cp.position =transform.position+offset;
				cp.target =cp.fish.transform.position;
				
				AI.Add(cp);
				cp.fish.transform.SetParent(transform);
				cp._isalive=true;
                tra.GetComponent<Flocker>().controlprops = cp;
                tra.GetComponent<Flocker>().iscreated = true;
			}
			else
			{
				ControlProperties cp=tra.GetComponent<Flocker>().controlprops;

				float scale=UnityEngine.Random.Range(1.2f,1.5f);
				cp.fish.transform.localScale=new Vector3(scale,scale,scale);
				float offsetX=UnityEngine.Random.Range(-25,25);
				float offsetY=UnityEngine.Random.Range(-25,25);
				
				Vector3 offset= new Vector3(offsetX,offsetY,0);
				cp.position =transform.position+offset;
				cp.target =cp.fish.transform.position;
				
				cp._isalive=true;
				AI.Add(cp);
				cp.fish.transform.SetParent(transform);

			}
			

        }
		
		
		// MaxSpeed limits velocity only when AutoGenerate is off.
		MaxSpeed=UnityEngine.Random.Range(0.3f,0.5f);
    }


    void AIUpdater()
    {
		// Refills the flock only when the player is more than 150 units away in the plane, and
		// _startgenerate stops a second Invoke before the first one has run.
		if(AutoGenerate && AI.Count<Count && !_startgenerate && GetDistance(transform.position,Player.Instance.transform.position)>150)
		{
			_startgenerate=true;
			GenerateAtRandomTime();
		}

        for (int i = 0; i < AI.Count; i++)
        {
			// After one dead entry is removed, the rest of the fish skip movement for that frame,
			// so only one entry is removed per frame.
			if(!AI[i]._isalive)
			{
				StartCoroutine(ResetFishes(AI[i]));
				AI.RemoveAt(i);
				return;
			}


            if (AI[i]._isalive)
            {
                ControlProperties cp = AI[i];
                cp.steering = Vector3.zero;
                if (i == 0)
                {
                
                    cp.steering += AimTarget(ref cp);

                }
                else
                {
                    cp.steering +=FollowLeader(AI[0].fish.transform.position, cp); 
                   

                }

				
				
				cp.steering += NeighbouringForces(ref cp);
				cp.steering += AvoidanceForce(AI[i].fish.transform.position,cp.velocity,Player.Instance.transform.position);
			
				cp.velocity += cp.steering;
				cp.velocity += LookAhead(cp);
				

				if(AutoGenerate)
					cp.velocity=Truncate(cp.velocity,flockingBehaviour[prefabcount].MaxVelocity);
				else
					cp.velocity=Truncate(cp.velocity,MaxSpeed);
                // Velocity is in units per step at 50 steps a second; at 50 fps the factor is 1.
                cp.position = cp.position + cp.velocity * (Time.deltaTime*50f) ;

				// This cap is a fixed world height and does not depend on topboundary.
				if(cp.position.y>15)
					cp.position.y=15;

				cp.position.z=0;
                cp.fish.transform.position = cp.position;

				RotationUpdate(cp);

                AI[i] = cp;
            }
			else
			{
				StartCoroutine(ResetFishes(AI[i]));
				AI.RemoveAt(i);
				break;
			}
        }
    }


	Vector3 LookAhead(ControlProperties cp)
	{
		Vector3 temp = Vector3.zero;
		RaycastHit hit;
		// Looks 20 units ahead along the heading and pushes away from any hit with strength 0.25.
		if (Physics.Raycast(cp.fish.transform.position, cp.velocity.normalized, out hit, 20))
		{
			if(hit.collider)
			{
				Vector3 direction = (hit.point - cp.fish.transform.position).normalized;
				temp = -direction * 0.25f;
			}
		}
		return temp;
	}
	


    Vector3 RestrictBoundaries(Vector3 pos)
    {
        if (pos.x < leftboundary)
        {
            pos.x = leftboundary;
        }
        if (pos.x > rightboundary)
        {
            pos.x = rightboundary;
        }
        if (pos.y > topboundary)
        {
            pos.y = topboundary;
        }
        if (pos.y < bottomboundary)
        {
            pos.y = bottomboundary;
        }
        return pos;

    }

    Vector3 FollowLeader(Vector3 leaderpos, ControlProperties cp)
    {
        Vector3 temp = Vector3.zero;

        Vector3 direction = (leaderpos - cp.fish.transform.position).normalized;
       temp = direction * 0.05f;

        return temp;
    }

    void RotationUpdate(ControlProperties cp)
    {

		if(GameManagers.stopAllFishes_ForPause)
			return;
        Vector3 dir = cp.velocity.normalized;
        // A factor of 0.1 turns the fish a tenth of the remaining angle each frame, which smooths
        // sudden changes of heading.
        cp.fish.transform.rotation = Quaternion.Lerp(cp.fish.transform.rotation, Quaternion.LookRotation(dir), 0.1f);
    }


    Vector3 AimTarget(ref ControlProperties cp)
    {
        // Example: once the leader is within 50 units of its target, it gets a new one up to 200
        // units from the player on each axis.
        if (GetDistance(cp.fish.transform.position, cp.target) < 50)
        {
			float offsetX=UnityEngine.Random.Range(-200,200);
			float offsetY=UnityEngine.Random.Range(-200,200);
			
			Vector3 offset= new Vector3(offsetX,offsetY,0);
			cp.target=Player.Instance.transform.position+offset;

			

			
			// Each axis that falls outside the bounds is snapped back to this object's centre on
			// that axis, not to the edge.
			if (cp.target.x < leftboundary)
			{
				cp.target.x = transform.position.x;
			}
			if (cp.target.x > rightboundary)
			{
				cp.target.x = transform.position.x;
			}
			if (cp.target.y > topboundary)
			{
				cp.target.y = transform.position.y;
			}
			if (cp.target.y < bottomboundary)
			{
				cp.target.y = transform.position.y ;
			}

        }
	

        Vector3 direction = (cp.target - cp.fish.transform.position).normalized;
        return direction * 0.05f;
    }

	Vector3 AvoidanceForce(Vector3 position,Vector3 velocity,Vector3 obs)
	{
		Vector3 temp=Vector3.zero;

		// Predicts the position five velocity steps ahead; if that is within 25 units of the
		// player, the fish is pushed away with strength 0.15.
		Vector3 target=position+velocity*5;

		if(GetDistance(target,obs)<25)
		{
			temp=(target-obs).normalized*0.15f;
		}
		return temp;
		

	}

	

    Vector3 Truncate(Vector3 vel, float MaxVel)
    {
        // If vel is zero the division gives infinity and scale is clamped to 1, so a zero vector
        // stays zero. Example: MaxVel 0.5 and magnitude 2 give scale 0.25, so the result has length
        // 0.5.
        float scale=MaxVel / vel.magnitude;
        scale = scale > 1 ? 1 : scale;
        vel *= scale;
        return vel;

    }


    Vector3 NeighbouringForces(ref ControlProperties cp)
    {
        Vector3 temp = Vector3.zero;
		// Each close neighbour replaces temp rather than adding to it, so only the last one within
		// fishseperationdist in list order has any effect.
		for(int i=0;i<AI.Count;i++)
		{
			if(!AI[i]._isalive)
			{
				StartCoroutine(ResetFishes(AI[i]));
				AI.RemoveAt(i);
				break;
			}
			
			if(cp.fish!=AI[i].fish)
			{
				if(GetDistance(cp.fish.transform.position, AI[i].fish.transform.position) < fishseperationdist){
					temp=-(AI[i].fish.transform.position-cp.fish.transform.position).normalized*0.055f;
					
				}
				
			}
			
		}
        
        return temp;
    }
    

	/// <summary>
	/// The fish stays in place for one second before it goes back to the pool.
	/// </summary>
	IEnumerator ResetFishes(ControlProperties cp)
	{
		 yield return new WaitForSeconds(1);
		 pooler.ReturnFlocker(cp.fish.transform,cp.fish.GetComponent<Flocker>().currentindex-1);
	}

    /// <summary>
    /// Only x and y are used, so any difference in depth is ignored.
    /// </summary>
    float GetDistance(Vector3 d1,Vector3 d2)
    {
        float Dist = Mathf.Sqrt((d2.y - d1.y) * (d2.y - d1.y) + (d2.x - d1.x) * (d2.x - d1.x));
        return Dist;
    }
}
