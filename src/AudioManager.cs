/*
 * Picks one random clip from MySoundArr at Start; playMySound plays that clip on this object's
 * AudioSource, and randomSound picks again.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public AudioClip MySound;

	public AudioClip[] MySoundArr;

	private void Start()
	{
		randomSound();
	}

	public void randomSound()
	{
		MySound = MySoundArr[Random.Range(0, MySoundArr.Length)];
	}

	public void playMySound()
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = MySound;
		audio.Play();
	}
}
