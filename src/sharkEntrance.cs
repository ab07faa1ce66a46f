/*
 * Plays the shark entry sequence. Start hides all entry sharks, bubbles and water waves, then
 * shows the shark and wave at the selected shark's type index. The coroutine waits 2 seconds and
 * swaps the wave for the first splash with a sound. After 1.7 seconds more it shows the second
 * splash, restores the shark's scale, tells the game manager the entrance is done and plays the
 * sound again.
 */
using UnityEngine;
using System.Collections;

public class sharkEntrance : MonoBehaviour 
{
	public GameObject splash1;
	public GameObject splash2;
	public GameObject[] allEntrySharks;
	public GameObject[] allEntryBubbles;
	public GameObject[] waterWaves;
    public GameManagers _gameManager;
    public Animator[] entryAnim;
	int sharkValue;
	public AudioClip buttonSound;

	// Use this for initialization
	void Start () 
	{

		SHARK sharkObj = SharkSelection.SelectedShark;
		// This enum value indexes both allEntrySharks and waterWaves, so each array needs an entry
		// for every type.
		sharkValue = (int)sharkObj.sharktype;

		for(int i=0;i<allEntrySharks.Length;i++)
		{
			allEntrySharks[i].gameObject.SetActive(false);
		}

		allEntrySharks[sharkValue].gameObject.SetActive(true);
      
		for(int i=0;i<allEntryBubbles.Length;i++)
		{
			allEntryBubbles[i].gameObject.SetActive(false);
		}

		for(int i=0;i<waterWaves.Length;i++)
		{
			 waterWaves[i].gameObject.SetActive(false);
		}
		waterWaves[sharkValue].gameObject.SetActive(true);
		StartCoroutine ("showWater");
	}

	IEnumerator showWater ()
	{
		yield return new WaitForSeconds(2);
		waterWaves[sharkValue].gameObject.SetActive(false);
		splash1.gameObject.SetActive(true);
		playButtonSound ();
		yield return new WaitForSeconds(1.7f);
		splash2.gameObject.SetActive(true);
        createSharkHear.mee.sharkOriginalScale();
        _gameManager.OnSharkEntranceDone();
		playButtonSound ();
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
