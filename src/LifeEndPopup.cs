using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The save-me page ("LifeUpPopup", GameManagers.LifeEndPage) that opens when the shark's life is
/// gone. The player can watch a rewarded video to resume, or close it: in single player closing
/// leads to the results page, in multiplayer it leaves the room.
/// </summary>
public class LifeEndPopup : MonoBehaviour
{
	public static LifeEndPopup instance;

	/// <summary>
	/// Set by the multiplayer upgrade button; RPhotonController.OnLeftRoom then loads
	/// "SharkUpgrade" instead of "Menu" and clears it.
	/// </summary>
	public static bool UpgradeClicked;

	/// <summary>
	/// "Killed by : name", filled by Player.SaveMeCall in multiplayer.
	/// </summary>
	public Text killername;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Resume button: the rewarded video is shown with the WatchToResume placement, and when it
	/// finishes BridgeManager_Caltavo.MainThreadOnRewardedFinished calls ResumeLife.
	/// </summary>
	public void OnResumeClick ()
	{
		if (PluginManager.Instance)
			PluginManager.Instance.ShowRewardedVideoAd (0, RewardType_CaltaVo.WatchToResume);
	}

	/// <summary>
	/// The video was watched: the page closes and the shark comes back. Single player revives the
	/// shark in place with full life; multiplayer respawns it on every client.
	/// </summary>
	public void ResumeLife ()
	{
		HidePopup ();
		if (RPhotonController._ismultiplayermode)
			Player.Instance.RespawnPlayer ();
		else
			PlayerProps.instance.ReStartLife (0);
	}

	/// <summary>
	/// Single player close: the run is over, so the page gives way to the level complete page,
	/// which shows and saves the run's gold and score. That page's OnNextClick pops it again.
	/// </summary>
	public void OnCloseClick ()
	{
		HidePopup ();
		GameManagers.Instance.levelCompletePopup.SetActive (true);
		GameManagers.Instance.lastOpenedPopup.Add (GameManagers.Instance.levelCompletePopup);
	}

	/// <summary>
	/// Multiplayer close: the player leaves the room, which goes back to "Menu".
	/// </summary>
	public void OnCloseSavemePopupMultiplayer ()
	{
		HidePopup ();
		GameManagers.Instance.ExitRoomClick ();
	}

	/// <summary>
	/// Multiplayer upgrade button: leaves the room like close, but lands on "SharkUpgrade".
	/// </summary>
	public void OnUpgradeClickMultiplayer ()
	{
		UpgradeClicked = true;
		OnCloseSavemePopupMultiplayer ();
	}

	/// <summary>
	/// The page was pushed on the back-button stack when it opened, so it is popped here. Time,
	/// stopped while the page was open (PlayerProps.timeScale), runs again.
	/// </summary>
	void HidePopup ()
	{
		Time.timeScale = 1f;
		GameManagers.Instance.LifeEndPage.SetActive (false);
		GameManagers.Instance.lastOpenedPopup.Remove (GameManagers.Instance.LifeEndPage);
	}
}
