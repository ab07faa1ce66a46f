using UnityEngine;

/// <summary>
/// Each direct child is a group, and that group's children are the pooled fish.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager ins;
    int groupindex = -1;
    int fishcount;
    private void Awake()
    {
        ins = this;
        // Moves groupindex from -1 to 0, so the first group is valid before any fish is requested.
        GetNextInc();
    }
	//Getting objects from the pool and activating it
	public Transform GetFlockers ()
	{
        Transform fish;
        fish = null;
         if (transform.GetChild(groupindex).childCount > 0)
         {
             // The fish is activated but not reparented. It stays the first child, so repeated
             // calls return it until it is moved elsewhere.
             fish = transform.GetChild(groupindex).GetChild(0);
            fish.gameObject.SetActive(true);
        }

        // Null when the current group has no fish left.
        return fish;
    }
   
    #region current group count and random count
    int GetCount()
    {
        return transform.GetChild(groupindex).childCount;
    }
    public int GetRandomCount()
    {
        return fishcount;
    }
    #endregion
    /// <summary>
    /// Returns the consumed fish to the pool to retake it again
    /// </summary>
    /// <param name="fish"></param>
    /// <param name="groupno"></param>
    public void ReturnFlocker(Transform fish,int groupno)
    {
        fish.gameObject.SetActive(false);

        fish.SetParent(transform.GetChild(groupno));
    }
    /// <summary>
    /// send group reference incrementally
    /// </summary>
    public void GetNextInc()
    {
        // Cycles through the groups and wraps around: with three children the order is 0, 1, 2, 0.
        if (groupindex < transform.childCount -1)
        {
            groupindex += 1;
        }
        else
        {
            groupindex = 0;
           
        }
        if(GetCount() > 0)
        fishcount = Random.Range(5, GetCount());
    }
}
