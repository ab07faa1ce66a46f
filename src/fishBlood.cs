/*
 * Turns the blood particle emission off on every enable; showBlood switches it back on.
 */
using UnityEngine;

public class fishBlood : MonoBehaviour 
{
	public ParticleSystem bloodEnission;
	// Use this for initialization

	void OnEnable ()
	{
		var emission = bloodEnission.emission;
		emission.enabled = false;
	}

	public void showBlood () 
	{
		var emission = bloodEnission.emission;
		emission.enabled = true;
	}
}
