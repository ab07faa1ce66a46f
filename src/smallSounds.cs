/*
 * playButtonSound puts the button clip on this object's AudioSource and plays it, replacing any
 * clip set before.
 */
using UnityEngine;

public class smallSounds : MonoBehaviour 
{
	public AudioClip buttonSound;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void playButtonSound ()
	{
		playRelatedSound (buttonSound);
	}

	void playRelatedSound (AudioClip audioClip)
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = audioClip;
		audio.Play();
	}
}
