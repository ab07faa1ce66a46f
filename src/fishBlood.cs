using UnityEngine;

public class fishBlood : MonoBehaviour 
{
	public ParticleSystem bloodEnission;
	// Use this for initialization

	void OnEnable ()
	{
		var a = bloodEnission.emission;
		a.enabled = false;
	}

	public void showBlood () 
	{
		var a = bloodEnission.emission;
		a.enabled = true;
	}
}
