using UnityEngine;

/// <summary>
/// One fish of a school. AIFlockGenerator moves it with its flock and away from the shark through
/// the ControlProperties kept here; PoolManager takes it back when it is eaten or out of view.
/// Its first child carries the "Enemy_SmallFish" collider that the shark's mouth bites.
/// </summary>
public class Flocker : MonoBehaviour
{
	/// <summary>
	/// One-based number of the PoolManager group the fish belongs to; the generator hands
	/// currentindex - 1 to PoolManager.ReturnFlocker.
	/// </summary>
	public int currentindex;

	/// <summary>
	/// True once AIFlockGenerator has built controlprops, so a pooled fish reuses them.
	/// </summary>
	[HideInInspector]
	public bool iscreated;

	[System.NonSerialized]
	public AIFlockGenerator.ControlProperties controlprops;

	void Awake ()
	{
		// A pooled fish starts inside its group under the PoolManager, so its group is the
		// position of its parent there. A fish set up elsewhere keeps its inspector value.
		if (currentindex == 0 && transform.parent && transform.parent.parent && transform.parent.parent.GetComponent<PoolManager> ())
			currentindex = transform.parent.GetSiblingIndex () + 1;
	}

	/// <summary>
	/// The shark bit this fish: its blood particles start emitting.
	/// </summary>
	public void showBlood ()
	{
		fishBlood blood = GetComponentInChildren<fishBlood> (true);
		if (blood)
			blood.showBlood ();
	}
}
