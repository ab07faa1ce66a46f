/*
 * When the collider named SharkMouthTrigger2D enters, the traffic parent is shown or hidden
 * according to the Hit flags; TrafficStatus flips on any entry.
 */
using UnityEngine;

public class hideTraffic : MonoBehaviour 
{
	public GameObject trafficParent;
	public bool ShowTraffic_Hit;
	public bool HideTraffic_Hit;
	public bool TrafficStatus = true;

	// Use this for initialization
	void Start () 
	{
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(TrafficStatus)
		{
			TrafficStatus = false;
		}
		else
		{
			TrafficStatus = true;
		}

		if(col.name == "SharkMouthTrigger2D")
		{
			if(ShowTraffic_Hit)
			{
				trafficParent.gameObject.SetActive(true);
			}

			// When both flags are set, this hide runs last and wins.
			if(HideTraffic_Hit)
			{
				trafficParent.gameObject.SetActive(false);
			}
		}
	}
}
