using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission window at the start of a run (GameManagers.missionstartwindow). Once the entrance
/// has played and the three mission slots are loaded, GameManagers calls ShowMainWindow. Closing
/// the window, by its button or after showTime seconds, starts play.
/// </summary>
public class InGameInitMissions : MonoBehaviour 
{
	public GameObject mainWindow;
	/// <summary>
	/// One text per mission slot, in slot order.
	/// </summary>
	public Text[] missionTexts;
	public Text[] rewardTexts;
	public float showTime = 4f;

	public void ShowMainWindow ()
	{
		GameManagers gm = GameManagers.Instance;
		Mission[] slots = { gm.Slot1Mission, gm.Slot2Mission, gm.Slot3Mission };
		for (int i = 0; i < slots.Length && i < missionTexts.Length; i++) {
			missionTexts [i].text = LanguageHandler.GetCurrentLanguageText (slots [i].dt);
			if (i < rewardTexts.Length)
				rewardTexts [i].text = slots [i].rg.ToString ();
		}
		mainWindow.SetActive (true);
		iTween.ScaleFrom (mainWindow, iTween.Hash ("x", 0.5f, "y", 0.5f, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
		Invoke ("OnPlayClick", showTime);
	}

	/// <summary>
	/// Closes the window and lets the run go on: the entrance is over, the pause that
	/// GameManagers starts the scene with is lifted and the shark's life starts counting down.
	/// </summary>
	public void OnPlayClick ()
	{
		CancelInvoke ("OnPlayClick");
		mainWindow.SetActive (false);
		GameManagers.IngameEntrancePlaying = false;
		GameManagers.GamePaused = false;
		PlayerProps.instance.startIngameTimer ();
	}
}
