using UnityEngine;

/// <summary>
/// Only holds a gem reference set in the Inspector.
/// </summary>
public class levelCompleteParticleEffect : MonoBehaviour {

	public GameObject gem1;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
