/*
 * Runs a one-minute bonus countdown. Enabling shows the bonus-coin and timer labels and starts a
 * one-second Invoke chain that decrements the count and reschedules itself while the count is
 * above zero. Update sees zero, then hides the labels, shows the completion object, sets the fish
 * pause flag and makes the player shark's Rigidbody kinematic.
 */
using UnityEngine;
using UnityEngine.UI;

public class cointDownTimer : MonoBehaviour
{
	public GameManagers _gamemanager;
	public Text remainingTime_Txt;
	public GameObject bonusCompleted;
	private int timeRemaining = 60;
	private bool stopTimer = false;
	void OnEnable ()
	{
		GameManagers.Instance.bonusCoins_Txt.gameObject.SetActive(true);
		remainingTime_Txt.gameObject.SetActive(true);
		Invoke ("decreaseTimeRemaining", 1);
	}

	void Update()
	{
		if(stopTimer)
			return;

		if(timeRemaining == 0)
		{
			stopTimer = true;
			timeElapsed();
		}
	}

	void decreaseTimeRemaining()
	{
		if(stopTimer)
			return;

		timeRemaining--;

		// Minutes go in slot 1 and seconds in slot 0, so 59 shows as 00:59.
		remainingTime_Txt.text = string.Format("{1:00}:{0:00}", timeRemaining % 60, timeRemaining / 60);
		if(timeRemaining > 0)
			Invoke("decreaseTimeRemaining", 1);
	}

	void timeElapsed()
	{
		GameManagers.Instance.bonusCoins_Txt.gameObject.SetActive(false);
		remainingTime_Txt.gameObject.SetActive(false);
		bonusCompleted.gameObject.SetActive(true);
		GameManagers.stopAllFishes_ForPause = true;
		_gamemanager.mainShark_Player.transform.GetComponent<Rigidbody>().isKinematic = true;
	}
}
