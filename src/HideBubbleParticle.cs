/*
 * Shows or hides each child object depending on whether it lies within a box around the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class HideBubbleParticle : MonoBehaviour
{
	public float visibleDistance;
	public List<GameObject> Children;

	float distance;
	int counterVal = 0;
	Vector3 diff;

	// Use this for initialization
	void Awake ()
	{
		foreach(Transform t in this.transform)
		{
			Children.Add(t.gameObject);
		}
	}

	void LateUpdate () {
		// The counter must reach 21 before resetting, so the check runs once every 21 frames.
		counterVal++;
		if(counterVal > 20)
		{
			counterVal = 0;
		}
		else return;
		foreach (var child in Children) {
			// Without a player, diff keeps its previous value.
			if(Player.Instance != null)
				diff = child.transform.position - Player.Instance.transform.position;
			if(IsInRadius(visibleDistance))
			{
				
				if(child.gameObject.activeInHierarchy)
				{
					continue;
				}
				else
				{
					child.gameObject.SetActive(true);
				}
			} else {
				if(child.gameObject.activeInHierarchy)
				{
					child.gameObject.SetActive(false);
				}
			}	
		}
		
	}

	bool IsInRadius(float dist){
		// Each axis is tested separately, so the visible region is a cube of half-width dist, not
		// a sphere.
		if(diff.x > dist || diff.x < -dist || diff.y > dist || diff.y < -dist || diff.z > dist || diff.z < -dist)
			return false;	
		else
			return true;
	}
}
