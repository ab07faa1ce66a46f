/*
 * Caches the AudioSource with MySound at Start; each playMySound_Coin call restarts it from the
 * beginning.
 */
using UnityEngine;

public class AudioManager_Coin : MonoBehaviour
{
	public AudioClip MySound;

	private AudioSource audio;

	private void Start()
	{
		audio = GetComponent<AudioSource>();
		audio.clip = MySound;
	}

	public void playMySound_Coin()
	{
		audio.Stop();
		audio.Play();
	}
}
