/*
 * Runs the in-game scene as a singleton MonoBehaviour that Awake registers as Instance. It holds
 * the HUD, popups and bonus-level objects, and keeps static flags such as GamePaused and
 * stopAllFishes_ForPause that other scripts share. Once OnSharkEntranceDone fires, InitMissions
 * runs, and 1.5 s later LoadMissions fills three mission slots from MissionsHandler, caches them
 * as JSON in PlayerPrefs and spawns any findables. Each MissionNAchieved tries to save its slot
 * and counts it, and the third completion schedules ReloadMissions to refill the slots. ShowShop,
 * OnPauseClick and ShowGameDecorPurchasePopup push onto lastOpenedPopup, and the back key closes
 * the topmost entry or else pauses. It also drives the multiplayer letter flags and scoreboard
 * from Photon player data and tweens the coin and diamond counters.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using Unity.IO.Compression;
using System.Text;

/// <summary>
/// Most public fields are assigned in the scene and used without null checks (shop,
/// criticalSoundObj, PausePage, missionCompletedPopup and others), so those references must be set
/// before Awake runs.
/// </summary>
public class GameManagers : MonoBehaviour
{

	/// <summary>
	/// Assigned in Awake, so if a second GameManagers wakes in the same scene it replaces the
	/// first; other scripts reach this component through it.
	/// </summary>
	public static GameManagers Instance;
	[HideInInspector]
	public Player mainShark_Player;
	public UIGame ui;
	public GameObject PausePage;
	public GameObject LifeEndPage;
	public GameObject levelCompletePopup;
	public GameObject missionicon1;
	public GameObject missionicon2;
	public GameObject missionicon3;
	/// <summary>
	/// InitMissions fills indexes 0 through 37 and leaves the remaining twelve null.
	/// </summary>
	Mission[] MissionsList = new Mission[50];
	public Text timertext, scoretext, goldcoins;
	public Text MPbonusCoinsTxt,testingText;
	public Image LifeBar;
	public Image BoostBar;
	public Image BoostBarBonus;
	public GameObject watersplash;
	[HideInInspector]
	public Mission Slot1Mission;
	[HideInInspector]
	public Mission Slot2Mission;
	[HideInInspector]
	public Mission Slot3Mission;
	/// <summary>
	/// Flat mission indexes read from GameDataHandler's getM1, getM2 and getM3; LoadMissions splits
	/// each one into a row and a column of the 25-wide mission table.
	/// </summary>
	int s1indx, s2indx, s3indx;
	public Pause pausescreen;
	public GameObject shop;
	public GameObject gamedecorpurchaser;
	public GameObject excallentText;
	public GameObject []textAnim_1;
	public GameObject needBiggerShark_Txt;
	public GameObject needWeapon_Txt;
	public GameObject missionstartwindow;
	public GameObject criticalSoundObj;
	/// <summary>
	/// Shared with other scripts. Awake and OnPauseClick set it true, and OnPauseCloseClick and
	/// revertSharkFronBonusLevel clear it; pausing in this class works through these flags and a
	/// kinematic Rigidbody rather than timeScale.
	/// </summary>
	public static bool GamePaused;
	public GameObject missionCompletedPopup;
	public GameObject feelingHungry;
	public GameObject gemAnimation;
	/// <summary>
	/// Set true by OnPauseClick and at the end of the tutorial hints. Awake, the pause close, the
	/// decor popup close, ExitRoomClick and the bonus-level exit clear it.
	/// </summary>
	public static bool stopAllFishes_ForPause;
	public Transform spawnNew;
	static int levelno = 0;
	public static bool Blood_Mode = true;

    //bonus stats
    public static bool IngameEntrancePlaying = true;
	/// <summary>
	/// Indexed by the values in a Find mission's pi array; LoadMissions instantiates one prefab for
	/// each entry, so every value there must be a valid index here.
	/// </summary>
	public GameObject[] FindablePrefabs;
	/// <summary>
	/// Its children are the spawn points. Each findable goes to a child picked by Random.Range, so
	/// two findables can land on the same point, and the object needs at least one child.
	/// </summary>
	public GameObject FindablePrefsPositions;
	public Sprite[] FindableImages;
	/// <summary>
	/// BonusLevel_ShowHide sets each entry active to its hide argument. LoadMissions parents
	/// spawned findables under element 1, so the array needs at least two entries.
	/// </summary>
	public GameObject[] hideForBonusLevel;
	public GameObject[] showForBonusLevel;
	/// <summary>
	/// Hidden for the bonus level by moving it to y -5000 instead of deactivating it; restoring it
	/// puts it at the world origin.
	/// </summary>
	public GameObject hideForBonus_AI;
	public GameObject bonusTint;
	/// <summary>
	/// While set, both back-key paths return before touching any popup.
	/// </summary>
	public static bool bonusLevelActivated;
	public GameObject goldenDoor;
	public int bonusCoins;
	public Vector3 sharkBonusMainPos;
	public GameObject ingameHeader;
	public Text bonusCoins_Txt;
	public GameObject resetLife_Particle;
	public GameObject[] missionComp_Part;

    //new ui status
    public GameObject mapPointer, mapImg, TwoLakhPopup, AntSharkBtn;
	/// <summary>
	/// antSharkClickBtn swaps AntSharkBtn's Image between these two sprites to show the current
	/// size mode.
	/// </summary>
	public Sprite antsharkON, antsharkOFF;
    public static bool sharkMovingStart = false;

    public Text playersconnected,playername ;
	/// <summary>
	/// UpdateMultiplayerScoreBoard clears ten entries and then writes one per Photon player, so
	/// this array and MpTextResults need at least ten elements and at least one per player in the
	/// room.
	/// </summary>
	public Text[] MpLeaderboard;
	public Text[] MpTextResults;
	/// <summary>
	/// Indexed by GetNumericValue minus one, so 'A' maps to element 0 and 'Z' to element 25; this
	/// array and LetterImagesDullRefs need an entry for every letter a word can contain.
	/// </summary>
	public Image [] LetterImagesRefs;
	/// <summary>
	/// One flag per letter position of the findable word, so it needs at least as many elements as
	/// the longest word.
	/// </summary>
	public Image [] LettersDisplay;
	public Image []LetterImagesDullRefs;

	public GameObject MultiplayerMapPointer_Player,MultiplayerMapPointer_Opponent;

	//multiplayer ui
	public GameObject mapParent, multiHelpSlider, MultiHelpBtn1, MultiHelpBtn2,
	mapHelpSlider,MapHelpBtn1,MapHelpBtn2,LetterCollectedBlast;

	public GameObject congratsPopup_Multi;
	public Text Congrats;
	public Text wordName, wordFoundBy, newWord;

	public GameObject coinsAddedSucess,newWordActivate;
	public AudioManager_Coin audio_Coin;
	public AudioManager_Coin audio_Letter;
	public AudioManager_Coin audio_WordComp;

	public static int tempCoinsMP = 0;
	/// <summary>
	/// Set elsewhere and consumed once per request: Update or SetMapPosition starts the map tweens
	/// and clears it.
	/// </summary>
	public static bool setMapPos = false;
	public static bool sharkCanAttack = false;
    /// <summary>
    /// Static, so the ant mode outlives this component; antSharkClickBtn flips it and sets the
    /// shark's size to match.
    /// </summary>
    public static bool antSharkActivated;

	public Text totalGold_Txt, totalDiamonds_Txt;
	public Toggle SpeakerToggle,MicToggle;
	/// <summary>
	/// update_Diamonds_Gold parses the counter texts into these as tween start values, so the texts
	/// must hold plain integers or int.Parse throws.
	/// </summary>
	int shownCoinsValue,shownDiamondsValue;
	int totalGold, totalDiamond;

    //tutorial ui stuff
    public Text moveFinger, boostFinger;
    public Text TutorialTxt;
    public GameObject tutorialComplete;

    // The found-card page (OnCardFound unlocks a card when it opens).
    public GameObject cardFoundPopup;

    GameObject multiBlast;
	/// <summary>
	/// Counts achievements since the last reload. Each MissionNAchieved adds one, CheckToLoad
	/// schedules ReloadMissions at three, and ReloadMissions sets it back to zero.
	/// </summary>
	int all3comp = 0;

    /// <summary>
    /// Used as a stack whose last element is the topmost popup. The close paths remove the last
    /// element whatever it is, so popups have to close in reverse order of opening, and removing
    /// with the list empty throws ArgumentOutOfRangeException.
    /// </summary>
    public List<GameObject> lastOpenedPopup = new List<GameObject> ();

	/// <summary>
	/// Replaces the clip on this GameObject's AudioSource, so a new call cuts off whatever was
	/// playing; the GameObject needs an AudioSource.
	/// </summary>
	public void playMySound (AudioClip audioClip)
	{
		AudioSource bgSource = GetComponent<AudioSource> ();
		bgSource.clip = audioClip;
		bgSource.Play ();
	}
	void OnEnable()
	{
    }
    void OnDisable()
    {
    }
    void BetterToggle_ToggleValueChanged(Toggle toggle)
    {
      
    }
    public void MicButtonClickedPermissionSuccess()
    {
        
    }
    /// <summary>
    /// Puts the mic toggle back off when the permission request fails.
    /// </summary>
    public void MicButtonClickedPermissionFailed()
    {
        MicToggle.isOn = false;
    }
    /// <summary>
    /// Instance is assigned first, so scripts that read GameManagers.Instance in their own Start
    /// find it.
    /// </summary>
    void Awake ()
	{
        Instance = this;

		//Setting the Letter Images in Shark Flags UI
		for(int i=0;i<LettersDisplay.Length;i++)
		{
			LettersDisplay[i].gameObject.SetActive(false);
		}

		if(AntSharkBtn)
        AntSharkBtn.gameObject.SetActive(false);

		// Only this shark index shows the size toggle, and it starts on the off sprite, matching
		// the off branch of antSharkClickBtn.
		if(SharkSelection.SelectedShark.sharkindex == 6) // ants shark
		{
            if (AntSharkBtn)
            {
                AntSharkBtn.gameObject.SetActive(true);
                AntSharkBtn.GetComponent<Image>().sprite = antsharkOFF;
            }

        }
		else
        {
            if (AntSharkBtn)
                AntSharkBtn.gameObject.SetActive(false);
        }

		// PlayerPrefs.GetFloat returns 0 for a missing key, so with no saved gameVolume the
		// listener starts at zero volume.
		AudioListener.volume = PlayerPrefs.GetFloat("gameVolume");
		if(missionstartwindow)
        missionstartwindow.SetActive (true);
		// In the help game the golden door is hidden, so that scene has no way into the bonus
		// level.
		if (Player.iAmInHelpGame) {
			goldenDoor.gameObject.SetActive(false);
		}

		shop.SetActive (false);

		if(gamedecorpurchaser)
        gamedecorpurchaser.SetActive(false);

		criticalSoundObj.gameObject.SetActive (false);

		if (AnalyticsHandler_CaltaVo.Instance)
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Game_Page);

		// The game starts paused. Something else has to clear GamePaused once the entrance has
		// played. Fish stopped by the last scene's popups swim again.
		GamePaused = true;
		stopAllFishes_ForPause = false;
        // In multiplayer the static flag keeps whatever value it had from earlier; in single
        // player the back key stays blocked until something clears it after the entrance.
        if (!RPhotonController._ismultiplayermode)
            IngameEntrancePlaying = true;
        // Keeps the device screen from dimming or locking during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Requests an interstitial ad as the scene starts; showMissionCompletePopup, ExitRoomClick
		// and ExitGameClick show one later.
		PluginManager.Instance.RequestInterstitial(0);
    }

  
    public void resetShark ()
	{
		mainShark_Player.GetComponent<Player> ().ResetPosition ();
	}



	/// <summary>
	/// The title is not read here. popupType 1 shows the first child of the popup (mission
	/// accomplished), and any other value shows the second child (new missions loaded).
	/// </summary>
	public void showMissionCompletePopup (string title, int popupType)
	{
		// Runs on every call, so ReloadMissions' 'New Missions Loaded' popup also shows an ad and
		// requests the next one.
		PluginManager.Instance.ShowLevelCompletedInterstitialAd();
		PluginManager.Instance.RequestInterstitial(0);

		missionCompletedPopup.SetActive (true);
		if (popupType == 1) {
			missionCompletedPopup.transform.GetChild (0).gameObject.SetActive (true);
			missionCompletedPopup.transform.GetChild (1).gameObject.SetActive (false);
		} else {
			missionCompletedPopup.transform.GetChild (0).gameObject.SetActive (false);
			missionCompletedPopup.transform.GetChild (1).gameObject.SetActive (true);
		}
		// Scales the popup up to 1 over 0.5 s after 0.1 s. hidePopup then holds it for 2.5 s and
		// shrinks it over 0.5 s, and hidePopupNow deactivates it, so the popup is up for about 3.6
		// s in all.
		iTween.ScaleTo (missionCompletedPopup, iTween.Hash ("x", 1f, "y", 1f, "easetype", iTween.EaseType.easeOutBack, "delay", 0.1f, "time", 0.5f, "OnComplete", "hidePopup", "onCompleteTarget", gameObject, "islocal", true));
		StartCoroutine (showMissionComp_Particals ());
	}
	/// <summary>
	/// Clears every particle object, then lights elements 0 to 4 at about 0.2, 0.5, 0.8, 1.1 and
	/// 1.4 s, so missionComp_Part needs at least five entries. The waits use scaled time.
	/// </summary>
	IEnumerator showMissionComp_Particals ()
	{
		foreach (GameObject part in missionComp_Part) {
			part.gameObject.SetActive (false);
		}
		yield return new WaitForSeconds (0.2f);
		missionComp_Part [0].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		missionComp_Part [1].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		missionComp_Part [2].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		missionComp_Part [3].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		missionComp_Part [4].gameObject.SetActive (true);
	}
	void hidePopup ()
	{
		iTween.ScaleTo (missionCompletedPopup, iTween.Hash ("x", 0.5f, "y", 0.5f, "easetype", iTween.EaseType.easeInBack, "delay", 2.5f, "time", 0.5f, "OnComplete", "hidePopupNow", "onCompleteTarget", gameObject, "islocal", true));
	}
	/// <summary>
	/// Also turns the particles off, so the next popup starts with them dark.
	/// </summary>
	void hidePopupNow ()
	{
		missionCompletedPopup.SetActive (false);
		foreach (GameObject part in missionComp_Part) {
			part.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// The arguments go straight to SetActive: (false, true) enters the bonus level, and (true,
	/// false), as revertSharkFronBonusLevel passes, returns to the normal level. The bonus tint
	/// fades out half a second later in either case.
	/// </summary>
	public void BonusLevel_ShowHide (bool hide, bool show)
	{
		foreach (GameObject levelObject in hideForBonusLevel) {
			levelObject.SetActive (hide);
		}
		foreach (GameObject bonusObject in showForBonusLevel) {
			bonusObject.SetActive (show);
		}
		if (!hide) {
			// With hide false the AI root keeps its x and z but drops to y -5000, which takes it
			// out of the play area while it stays active.
			hideForBonus_AI.gameObject.transform.position = new Vector3 (hideForBonus_AI.gameObject.transform.position.x, -5000, hideForBonus_AI.gameObject.transform.position.z);
		} else {
			hideForBonus_AI.gameObject.transform.position = new Vector3 (0, 0, 0);
		}
		Invoke ("hideTint", 0.5f);
    }

	void hideTint () { bonusTint.gameObject.GetComponent<Fade> ().FadeOut (); }

	public void revertSharkFronBonusLevel ()
	{

        // Stores the text "false" rather than a bool, so readers of showGoldenGate must compare
        // strings.
        PlayerPrefs.SetString("showGoldenGate", "false"); // for gittong golden door

        print("Golden Door Closed................");

        DateTime now = PluginManager.Instance.CurrentDateTime;
        // The door reopens one day after the current time from PluginManager; the float 1.00f
        // widens to the double that AddDays takes.
        DateTime nextDoorOpenTime = now.AddDays(1.00f);
        // The time is converted through GameData.JsonDateTime and stored as JSON text in
        // GameData.TimeToDailyBonus.
        GameDataHandler.Instance.GameData.TimeToDailyBonus = JsonUtility.ToJson((GameData.JsonDateTime)nextDoorOpenTime);

        Player.iAmInHelpGame = false;
		GamePaused = false;
		bonusLevelActivated = false;
		Instance.BonusLevel_ShowHide (true, false);
		stopAllFishes_ForPause = false;
		ingameHeader.gameObject.SetActive (true);
		// ScaleFrom grows the shark from zero to its current scale over 0.6 s after a 0.8 s delay,
		// and teleportCompleted_New then resets its mouth trigger.
		iTween.ScaleFrom (mainShark_Player.gameObject, iTween.Hash ("scale", Vector3.zero, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.6f, "delay", 0.8f, "OnComplete", "teleportCompleted_New", "onCompleteTarget", gameObject));
		// Physics resumes at once, while the scale tween is still running.
		mainShark_Player.transform.GetComponent<Rigidbody> ().isKinematic = false;
		mainShark_Player.shark_Bonus_Position_Revert ();
		goldenDoor.GetComponent<goldenDoorScript> ().closeDoor ();
		// The in-game timer restarts through PlayerProps after the shark and door are restored.
		mainShark_Player.GetComponent<PlayerProps> ().startIngameTimer ();
	}
	void teleportCompleted_New ()
	{
		mainShark_Player.resetMouthTrigger ();
	}

    #region MultiplayerStuff
    /// <summary>
    /// Slides the help panel 380 units left in local space, and HideMultiplayerHelp slides it back.
    /// The move is relative to where the panel is now, and swapping the two buttons keeps Show and
    /// Hide alternating.
    /// </summary>
    public void ShowMultiplayerHelp () //button click()
	{
		MultiHelpBtn1.gameObject.SetActive (false);
		MultiHelpBtn2.gameObject.SetActive (true);
		iTween.MoveTo (multiHelpSlider, iTween.Hash ("x", multiHelpSlider.transform.localPosition.x - 380f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.3f, "delay", 0.0f));
	}
	public void HideMultiplayerHelp () //button click
	{
		MultiHelpBtn1.gameObject.SetActive (true);
		MultiHelpBtn2.gameObject.SetActive (false);
		iTween.MoveTo (multiHelpSlider, iTween.Hash ("x", multiHelpSlider.transform.localPosition.x + 380f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.3f, "delay", 0.0f));
	}
	/// <summary>
	/// Raises the map panel 110 local units; HideMultiplayerMap lowers it by the same amount, and
	/// the button swap keeps the two in turn.
	/// </summary>
	public void ShowMultiplayerMap () 
	{
		MapHelpBtn1.gameObject.SetActive (false);
		MapHelpBtn2.gameObject.SetActive (true);
		iTween.MoveTo (mapHelpSlider, iTween.Hash ("y", mapHelpSlider.transform.localPosition.y + 110f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.3f, "delay", 0.0f));
	}
	public void HideMultiplayerMap () //button click
	{
		MapHelpBtn1.gameObject.SetActive (true);
		MapHelpBtn2.gameObject.SetActive (false);
		iTween.MoveTo (mapHelpSlider, iTween.Hash ("y", mapHelpSlider.transform.localPosition.y - 110f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.3f, "delay", 0.0f));
	}
	/// <summary>
	/// Two MoveTo tweens are queued on the popup: the first starts at once and plays the word sound
	/// when it ends, and the second starts after 6 s and calls MultiLetersReset. Both targets are
	/// computed from multiHelpSlider's local x.
	/// </summary>
	public void ShowMultiplayerWordSucess (string word,string finderName, bool showCelebration)
    {
        if (showCelebration)    // bonus word
        {
            Congrats.text = LanguageHandler.GetCurrentLanguageText("Congratulations");
            StartCoroutine(showMissionComp_Particals());
            coinsAddedSucess.gameObject.SetActive(true);
            newWordActivate.gameObject.SetActive(false);
			// GetInt defaults to 0, so the first celebrated word stores 1.
			PlayerPrefs.SetInt("WordsEaten", PlayerPrefs.GetInt("WordsEaten") + 1);
        }
        else
        {
            // Only the celebration title goes through LanguageHandler; this one is set as a
            // literal.
            Congrats.text = "Note";
            coinsAddedSucess.gameObject.SetActive(false);
            newWordActivate.gameObject.SetActive(true);
        }
       
        wordName.text = ("'"+ word+"'");
        wordFoundBy.text = ""+ finderName;
        
        iTween.MoveTo(congratsPopup_Multi, iTween.Hash("y", multiHelpSlider.transform.localPosition.x - 380f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.3f, "delay", 0.0f,"OnComplete","playSound_Word", "onCompleteTarget", gameObject));
		iTween.MoveTo (congratsPopup_Multi, iTween.Hash ("y", multiHelpSlider.transform.localPosition.x + 380f, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.3f, "delay", 6.0f, "OnComplete", "MultiLetersReset", "onCompleteTarget", gameObject));
        
    }
	/// <summary>
	/// Tweens each counter from the value it shows to GameDataHandler's total. Gold waits 2 s and
	/// runs 2 s, and diamonds wait 1 s and run 1 s. With 120 shown and a total of 300, the gold
	/// text counts up through UpdateTotalGold until it reads 300.
	/// </summary>
	public void update_Diamonds_Gold()
	{
		shownCoinsValue = int.Parse (totalGold_Txt.text);
		shownDiamondsValue = int.Parse (totalDiamonds_Txt.text);
		totalGold = GameDataHandler.Instance.GetGold();
		totalDiamond = GameDataHandler.Instance.GetDiamond();

		iTween.ValueTo (gameObject, iTween.Hash ("from", shownCoinsValue, "to", totalGold, "delay", 2, "time", 2f, "easetype", "Linear", "onUpdate", "UpdateTotalGold"));
		
		iTween.ValueTo (gameObject, iTween.Hash("from", shownDiamondsValue, "to", totalDiamond,"delay",1, "time", 1f, "easetype", "Linear", "onUpdate", "UpdateTotalDiamonds"));
	
	}
	/// <summary>
	/// onUpdate target for the gold tween; it writes each intermediate value into the counter text.
	/// </summary>
	void UpdateTotalGold(int totalValue)
	{
		totalGold_Txt.text = totalValue.ToString();
	}
	void UpdateTotalDiamonds(int totalValue)
	{ 
		totalDiamonds_Txt.text = totalValue.ToString();

	}
	public void UpdateCollectedLetters ()
    {
       
    }
    void playSound_Word()
    {
        audio_WordComp.playMySound_Coin();
    }
    // The word popup has slid out: its coins or new-word part and its particles are switched off.
    void MultiLetersReset()
    {
        coinsAddedSucess.SetActive(false); newWordActivate.SetActive(false);
        foreach (GameObject part in missionComp_Part) part.SetActive(false);
    }
	/// <summary>
	/// Rebuilds the room list in Photon's player order. The local player's nickname is replaced
	/// with RPhotonController.playername, and each player's FindableLocalKey custom property is
	/// shown in brackets beside the name.
	/// </summary>
	public void UpdateMultiplayerScoreBoard ()
	{
		string playerName = string.Empty;
		for (int i = 0; i < 10; i++) {
			MpLeaderboard [i].text = string.Empty;
			MpTextResults [i].text = string.Empty;
		}

        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            playerName = PhotonNetwork.playerList[i].NickName;
            if (PhotonNetwork.playerList[i].IsLocal)
            {
                playerName = RPhotonController.playername;
            }
            MpLeaderboard[i].text = playerName;
            MpTextResults[i].text = " - [" + PhotonNetwork.playerList[i].CustomProperties["FindableLocalKey"] + "]";
        }

        // Setting Shark Flag Letters 
        if (RPhotonController.singleton.FindableWord.Length > 3)
        {
            string _localWord = RPhotonController.singleton.LocalWordString;

            for (int i = 0; i < LettersDisplay.Length; i++)
            {
                LettersDisplay[i].gameObject.SetActive(false);
            }
            // Every position first gets the dull sprite for its letter. FindableWord must hold
            // only uppercase A to Z, because any other character gives index -2 here.
            for (int i = 0; i < RPhotonController.singleton.FindableWord.Length; i++)
            {
                LettersDisplay[i].gameObject.SetActive(true);
                LettersDisplay[i].sprite = LetterImagesDullRefs[GetNumericValue(RPhotonController.singleton.FindableWord[i]) - 1].sprite;
            }

            // Each position of LocalWordString that holds something other than '*' gets the lit
            // sprite. With FindableWord SHARK and LocalWordString S**R*, S and R light up and H, A
            // and K stay dull.
            for (int j = 0; j < _localWord.Length; j++)
            {                   
                    if (_localWord[j] != '*')
                    {
                        LettersDisplay[j].sprite = LetterImagesRefs[GetNumericValue(_localWord[j]) - 1].sprite;
                    }
            }
        }
    }

    // returns -1 for characters other than A-Z
    public int GetNumericValue(char c)
    {
        // Only uppercase letters match, so 'a' gives -1 just like a digit. Otherwise the result is
        // the letter's place in the alphabet counting from 1: 'A' is 1 and 'K' is 11.
        int letterNumber = -1;
        switch (c)
        {
            case 'A':
                letterNumber = 1;
                break;
            case 'B':
                letterNumber = 2;
                break;
            case 'C':
                letterNumber = 3;
                break;
            case 'D':
                letterNumber = 4;
                break;
            case 'E':
                letterNumber = 5;
                break;
            case 'F':
                letterNumber = 6;
                break;
            case 'G':
                letterNumber = 7;
                break;
            case 'H':
                letterNumber = 8;
                break;
            case 'I':
                letterNumber = 9;
                break;
            case 'J':
                letterNumber = 10;
                break;
            case 'K':
                letterNumber = 11;
                break;
            case 'L':
                letterNumber = 12;      
                break;
            case 'M':
                letterNumber = 13;
                break;
            case 'N':
                letterNumber = 14;
                break;
            case 'O':
                letterNumber = 15;
                break;
            case 'P':
                letterNumber = 16;
                break;
            case 'Q':
                letterNumber = 17;
                break;
            case 'R':
                letterNumber = 18;
                break;
            case 'S':
                letterNumber = 19;
                break;
            case 'T':
                letterNumber = 20;
                break;
            case 'U':
                letterNumber = 21;
                break;
            case 'V':
                letterNumber = 22;
                break;
            case 'W':
                letterNumber = 23;
                break;
            case 'X':
                letterNumber = 24;
                break;
            case 'Y':
                letterNumber = 25;
                break;
            case 'Z':
                letterNumber = 26;
                break;

        }
        return letterNumber;
    }
    #endregion

    #region Load_Missions
    /// <summary>
    /// Fills MissionsList with fixed missions through Mission's overloaded constructors, then
    /// refreshes the gold and diamond counters. LoadMissions fills the slots from
    /// MissionsHandler.targetMissions.
    /// </summary>
    void InitMissions ()
	{
		MissionsList [0] = new Mission (MissionType.Eat, 5, EnemyType.SmallCrab, 50, "Have a bite of 5 Small Crabs");
		MissionsList [1] = new Mission (MissionType.Swim, 1500, 60, "Go swimming for  1500m ");
		MissionsList [2] = new Mission (MissionType.Jump, 5, 50, "Jump 5 times");
		MissionsList [3] = new Mission (MissionType.Earn, 100, 80, "Collect 100 Gold");
		MissionsList [4] = new Mission (MissionType.Score, 1000, 80, "Score 1000 or More");
		MissionsList [5] = new Mission (MissionType.Survive, 120, 100, "Survive 120sec");
		MissionsList [6] = new Mission (MissionType.Find, new[] { MissionFindables.kingcrown }, new int[] { 0 }, 100, "Find King Crown");
		MissionsList [7] = new Mission (MissionType.Eat, EnemyType.SmallFish, 15, new[] { HeadDecors.KingCrown.ToString () }, 100, "Munch 15 Small Fishes Wearing King Crown");
		MissionsList [8] = new Mission (MissionType.EatInSingleGo, 6, EnemyType.Duck, 120, "Eat  6 Birds in Single Go");
		MissionsList [9] = new Mission (MissionType.Swim, 2500, new[] { HeadDecors.KingCrown.ToString () }, 120, " Go swimming  for 2500m wearing  the King Crown");
		MissionsList [10] = new Mission (MissionType.EarnInSingleGo, 150, 120, "Collect 150 Gold in Single Go");
		MissionsList [11] = new Mission (MissionType.Score, 2000, 130, "Score 2000 or More");
		MissionsList [12] = new Mission (MissionType.Jump, 9, 130, "Jump 9 times");
		MissionsList [13] = new Mission (MissionType.Find, new[] { MissionFindables.shield }, new int[] { 1 }, 150, "Find the Shield");
		MissionsList [14] = new Mission (MissionType.Survive, 180, new[] { TailDecors.Shield.ToString () }, 150, "Survive 180sec wearing the  Shield");
		MissionsList [15] = new Mission (MissionType.Swim, 3000, new[] { TailDecors.Shield.ToString () }, 150, "Go Swimming for  3000m wearing  the shield");
		MissionsList [16] = new Mission (MissionType.EarnInSingleGo, 250, 150, "Collect 250 Gold in a  Single Go");
		MissionsList [17] = new Mission (MissionType.Jump, 11, new[] { TailDecors.Shield.ToString () }, 150, "Jump 11 times wearing Shield");
		MissionsList [18] = new Mission (MissionType.Score, 3500, new[] { HeadDecors.KingCrown.ToString (), TailDecors.Shield.ToString () }, 180, "Score 3500 or More wearing King Crown & Shield");
		MissionsList [19] = new Mission (MissionType.Eat, 4, EnemyType.Swimmers, 180, "Have a meal of 4 Swimmers");
		MissionsList [20] = new Mission (MissionType.Find, new[] { MissionFindables.thorhammer }, new int[] { 2 }, 190, "Find Thor Hammer");
		MissionsList [21] = new Mission (MissionType.Eat, EnemyType.Police, 3, new[] { HandDecors.ThorHammer.ToString () }, 190, "Swallow 3 Police Wearing Thor Hammer");
		MissionsList [22] = new Mission (MissionType.Eat, EnemyType.Diver, 5, new[] { HandDecors.ThorHammer.ToString () }, 200, "Have a meal of  5 Divers Wearing Thor Hammer");
		MissionsList [23] = new Mission (MissionType.Earn, 350, 200, "Collect 350 Gold");
		MissionsList [24] = new Mission (MissionType.Survive, 240, new[] { HandDecors.ThorHammer.ToString () }, 210, "Survive 240sec Wearing Thor Hammer");
		MissionsList [25] = new Mission (MissionType.EatInSingleGo, EnemyType.SmallTurtle, 15, new[] { HandDecors.ThorHammer.ToString () }, 210, "Feast upon  15 Small Turtles Wearing Thor Hammer in Single Go");
		MissionsList [26] = new Mission (MissionType.Eat, EnemyType.Police, 5, new[] { HandDecors.ThorHammer.ToString () }, 210, "Have a meal of  5 Police Wearing Thor Hammer.");
		MissionsList [27] = new Mission (MissionType.Find, new[] { MissionFindables.tribalhat }, new int[] { 3 }, 220, "Find the Tribal Hat");
		MissionsList [28] = new Mission (MissionType.Eat, EnemyType.MediumTurtle, 5, new[] { HeadDecors.TribleCrown.ToString () }, 230, "Eat 5 Small Turtle wearing Tribal Crown");
		MissionsList [29] = new Mission (MissionType.Swim, 5000, new[] { HeadDecors.TribleCrown.ToString () }, 230, "Swim for 5000m wearing Tribal Crown");
		MissionsList [30] = new Mission (MissionType.Eat, EnemyType.LargeCrab, 10, new[] { HandDecors.ThorHammer.ToString () }, 240, "Eat 10 Medium Size Crabs Wearing Thor hammer");
		MissionsList [31] = new Mission (MissionType.Survive, 320, new[] { HandDecors.ThorHammer.ToString () }, 240, "Survive for 320 seconds wearing Thor Hammer");
		MissionsList [32] = new Mission (MissionType.Eat, EnemyType.SmallFish, 25, new[] { TailDecors.Shield.ToString () }, 250, "Eat 25 small fishes wearing Shield");
		MissionsList [33] = new Mission (MissionType.EatInSingleGo, 10, EnemyType.Police, 250, "Eat 10 Police men single go");
		MissionsList [34] = new Mission (MissionType.Find, new[] { MissionFindables.fanblade }, new int[] { 4 }, 220, "Find Fan Blade");
		MissionsList [35] = new Mission (MissionType.Eat, EnemyType.Diver, 10, new[] { TailDecors.Fan.ToString () }, 270, "Swallow 10 Scooba Divers Wearing Fan Blade");
		MissionsList [36] = new Mission (MissionType.EatInSingleGo, 15, EnemyType.Duck, 270, "Eat 15 Birds in single go");
		MissionsList [37] = new Mission (MissionType.Survive, 270, new[] { TailDecors.Fan.ToString () }, 280, "Survive 270sec Wearing Fan Blade");
		// A second counter tween; Start has already started one from the displayed values.
		update_Diamonds_Gold ();
    }

    /// <summary>
    /// Pushes the popup and sets timeScale to 0. That also stalls Invoke and WaitForSeconds, such
    /// as the popup chains and the ant button's 10 s lock, until HideGameDecorPurcasePopup sets it
    /// back to 1.
    /// </summary>
    public void ShowGameDecorPurchasePopup(MissionFindables item)
    {
        gamedecorpurchaser.SetActive(true);
        gamedecorpurchaser.GetComponent<GameDecorPurchaser>().SetItem(item);
        lastOpenedPopup.Add(gamedecorpurchaser.gameObject);
        Time.timeScale = 0.0f;
    }

    public void HideGameDecorPurcasePopup()
    {
        Time.timeScale = 1.0f;
        gamedecorpurchaser.SetActive(false);
        // Pops the last list entry without checking it, so this popup has to be on top when it
        // closes.
        lastOpenedPopup.RemoveAt(lastOpenedPopup.Count - 1);
        stopAllFishes_ForPause = false;
    }

    /// <summary>
    /// Freezes the shark by making its Rigidbody kinematic and sets both static pause flags;
    /// timeScale is left alone. OnPauseCloseClick reverses all three, sets timeScale to 1 and pops
    /// the list.
    /// </summary>
    public void OnPauseClick()
    {
        mainShark_Player.transform.GetComponent<Rigidbody>().isKinematic = true;
        GamePaused = true;
        stopAllFishes_ForPause = true;
        PausePage.SetActive(true);
        lastOpenedPopup.Add(PausePage.gameObject);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Pause Button Clicked");
    }

    public void OnPauseCloseClick()
    {
        mainShark_Player.transform.GetComponent<Rigidbody>().isKinematic = false;
        Time.timeScale = 1.0f;
        GamePaused = false;
        stopAllFishes_ForPause = false;
        PausePage.SetActive(false);
        lastOpenedPopup.RemoveAt(lastOpenedPopup.Count - 1);

    }
    /// <summary>
    /// Releases the fish pause before RPhotonController leaves the room, then shows an interstitial
    /// if PluginManager exists.
    /// </summary>
    public void ExitRoomClick()
    {
        stopAllFishes_ForPause = false;
		RPhotonController.singleton.DisconnetRoom();

        if (PluginManager.Instance)
            PluginManager.Instance.ShowLevelCompletedInterstitialAd();
    }

    /// <summary>
    /// Works in stages. A slot with no PlayerPrefs entry is drawn from MissionsHandler at its
    /// index. Every slot is then read back from its saved JSON, redrawn if its c is zero or less,
    /// and moved to the next index if its a is set. Find missions then spawn findables, decor flags
    /// are checked, the pause screen gets texts, icons and gold bonuses, and the start popup opens
    /// 0.1 s later.
    /// </summary>
    void LoadMissions ()
	{
		if (!PlayerPrefs.HasKey ("TwoHeadSharkMission1Data")) {
			s1indx = GameDataHandler.Instance.getM1 ();
			// The table has 25 missions per row, so flat index 57 gives row 2, column 7.
			int row = s1indx / 25;
			int col = s1indx % 25;
			Slot1Mission = MissionsHandler.Instance.targetMissions [row].missionDetails [col];
			// The JSON is saved before ChangeTargetsThemeWise runs, so PlayerPrefs keeps the
			// table's enemy and the theme swap is applied again on each load.
			PlayerPrefs.SetString ("TwoHeadSharkMission1Data", JsonUtility.ToJson (Slot1Mission));
            ChangeTargetsThemeWise(ref Slot1Mission);
            Slot1Mission.dt = GenerateDisplayString(Slot1Mission);
		}

		if (!PlayerPrefs.HasKey ("TwoHeadSharkMission2Data")) {
			s2indx = GameDataHandler.Instance.getM2 ();
			int row = s2indx / 25;
			int col = s2indx % 25;
			Slot2Mission = MissionsHandler.Instance.targetMissions [row].missionDetails [col];
			PlayerPrefs.SetString ("TwoHeadSharkMission2Data", JsonUtility.ToJson (Slot2Mission));
            ChangeTargetsThemeWise(ref Slot2Mission);
            Slot2Mission.dt = GenerateDisplayString(Slot2Mission);
		}

		if (!PlayerPrefs.HasKey ("TwoHeadSharkMission3Data")) {
			s3indx = GameDataHandler.Instance.getM3 ();
			int row = s3indx / 25;
			int col = s3indx % 25;
			Slot3Mission = MissionsHandler.Instance.targetMissions [row].missionDetails [col];
			PlayerPrefs.SetString ("TwoHeadSharkMission3Data", JsonUtility.ToJson (Slot3Mission));
            ChangeTargetsThemeWise(ref Slot3Mission);
            Slot3Mission.dt = GenerateDisplayString(Slot3Mission);
		}
		
		// Every slot is deserialized again here, including one just drawn above, so its theme swap
		// and display text are redone from the saved JSON.
		Slot1Mission = JsonUtility.FromJson<Mission> (PlayerPrefs.GetString ("TwoHeadSharkMission1Data"));
        ChangeTargetsThemeWise(ref Slot1Mission);
        Slot1Mission.dt = GenerateDisplayString(Slot1Mission);
		
		Slot2Mission = JsonUtility.FromJson<Mission> (PlayerPrefs.GetString ("TwoHeadSharkMission2Data"));
        ChangeTargetsThemeWise(ref Slot2Mission);
        Slot2Mission.dt = GenerateDisplayString(Slot2Mission);
		
		Slot3Mission = JsonUtility.FromJson<Mission> (PlayerPrefs.GetString ("TwoHeadSharkMission3Data"));
        ChangeTargetsThemeWise(ref Slot3Mission);
		Slot3Mission.dt = GenerateDisplayString (Slot3Mission);

		// A saved slot whose c is zero or less is replaced by a fresh copy at the same index,
		// which is not advanced.
		if (Slot1Mission.c <= 0) {
			s1indx = GameDataHandler.Instance.getM1 ();
			int row = s1indx / 25;
			int col = s1indx % 25;
			Slot1Mission = MissionsHandler.Instance.targetMissions [row].missionDetails [col];
			PlayerPrefs.SetString ("TwoHeadSharkMission1Data", JsonUtility.ToJson (Slot1Mission));
            ChangeTargetsThemeWise(ref Slot1Mission);
            Slot1Mission.dt = GenerateDisplayString(Slot1Mission);
		}

		if (Slot2Mission.c <= 0) {
			s2indx = GameDataHandler.Instance.getM2 ();
			int row = s2indx / 25;
			int col = s2indx % 25;
			Slot2Mission = MissionsHandler.Instance.targetMissions [row].missionDetails [col];
			PlayerPrefs.SetString ("TwoHeadSharkMission2Data", JsonUtility.ToJson (Slot2Mission));
            ChangeTargetsThemeWise(ref Slot2Mission);
            Slot2Mission.dt = GenerateDisplayString(Slot2Mission);
		}

		if (Slot3Mission.c <= 0) {
			s3indx = GameDataHandler.Instance.getM3 ();
			int row = s3indx / 25;
			int col = s3indx % 25;
			Slot3Mission = MissionsHandler.Instance.targetMissions [row].missionDetails [col];
			PlayerPrefs.SetString ("TwoHeadSharkMission3Data", JsonUtility.ToJson (Slot3Mission));
            ChangeTargetsThemeWise(ref Slot3Mission);
            Slot3Mission.dt = GenerateDisplayString(Slot3Mission);
		} 
		// PlayerProps reads the saved mission status at this point, before completed slots are
		// advanced below.
		if (mainShark_Player) {
			mainShark_Player.GetComponent<PlayerProps> ().SetLastSavedMissionStatus();
		}
	 

        // A slot whose a is set moves on: IncM1 advances the stored index, the next table entry
        // replaces the slot and is saved, and PlayerProps clears that slot's progress with
        // ResetMiss(1).
        if (Slot1Mission.a)
        {
            GameDataHandler.Instance.IncM1();
            s1indx = GameDataHandler.Instance.getM1();
            int row = s1indx / 25;
            int col = s1indx % 25;
            Slot1Mission = MissionsHandler.Instance.targetMissions[row].missionDetails[col];
            PlayerPrefs.SetString("TwoHeadSharkMission1Data", JsonUtility.ToJson(Slot1Mission));
            ChangeTargetsThemeWise(ref Slot1Mission);
            Slot1Mission.dt = GenerateDisplayString(Slot1Mission);
            if (mainShark_Player && mainShark_Player.gameObject.GetComponent<PlayerProps>())
            {
                mainShark_Player.gameObject.GetComponent<PlayerProps>().ResetMiss(1);
            }
        }
        if (Slot2Mission.a)
        {
            GameDataHandler.Instance.IncM2();
            s2indx = GameDataHandler.Instance.getM2();
            int row = s2indx / 25;
            int col = s2indx % 25;
            Slot2Mission = MissionsHandler.Instance.targetMissions[row].missionDetails[col];
            PlayerPrefs.SetString("TwoHeadSharkMission2Data", JsonUtility.ToJson(Slot2Mission));
            ChangeTargetsThemeWise(ref Slot2Mission);
            Slot2Mission.dt = GenerateDisplayString(Slot2Mission);
            if (mainShark_Player && mainShark_Player.gameObject.GetComponent<PlayerProps>())
            {
                mainShark_Player.gameObject.GetComponent<PlayerProps>().ResetMiss(2);
            }
        }
        if (Slot3Mission.a)
        {
            GameDataHandler.Instance.IncM3();
            s3indx = GameDataHandler.Instance.getM3();
            int row = s3indx / 25;
            int col = s3indx % 25;
            Slot3Mission = MissionsHandler.Instance.targetMissions[row].missionDetails[col];
            PlayerPrefs.SetString("TwoHeadSharkMission3Data", JsonUtility.ToJson(Slot3Mission));
            ChangeTargetsThemeWise(ref Slot3Mission);
            Slot3Mission.dt = GenerateDisplayString(Slot3Mission);
            if (mainShark_Player && mainShark_Player.gameObject.GetComponent<PlayerProps>())
            {
                mainShark_Player.gameObject.GetComponent<PlayerProps>().ResetMiss(3);
            }
        }

        // One findable is spawned for each entry in pi. Parenting under hideForBonusLevel[1] makes
        // them disappear with the rest of the level when the bonus level hides it.
        if (Slot1Mission.mty == MissionType.Find) {
			for (int i = 0; i < Slot1Mission.pi.Length; i++) {
				GameObject go = Instantiate (FindablePrefabs [Slot1Mission.pi [i]]);
				int positionIndex = UnityEngine.Random.Range (0, FindablePrefsPositions.transform.childCount);
				go.transform.position = FindablePrefsPositions.transform.GetChild (positionIndex).position;
				go.transform.SetParent (hideForBonusLevel [1].transform);
			}
		}
		if (Slot2Mission.mty == MissionType.Find) {
			for (int i = 0; i < Slot2Mission.pi.Length; i++) {
				GameObject go = Instantiate (FindablePrefabs [Slot2Mission.pi [i]]);
				int positionIndex = UnityEngine.Random.Range (0, FindablePrefsPositions.transform.childCount);
				go.transform.position = FindablePrefsPositions.transform.GetChild (positionIndex).position;
				go.transform.SetParent (hideForBonusLevel [1].transform);
			}
		}
		if (Slot3Mission.mty == MissionType.Find) {
			for (int i = 0; i < Slot3Mission.pi.Length; i++) {
				GameObject go = Instantiate (FindablePrefabs [Slot3Mission.pi [i]]);
				int positionIndex = UnityEngine.Random.Range (0, FindablePrefsPositions.transform.childCount);
				go.transform.position = FindablePrefsPositions.transform.GetChild (positionIndex).position;
				go.transform.SetParent (hideForBonusLevel [1].transform);
			}
		}		
        // Sets each slot's d from the equipped props; the SaveMissionNStatus methods write a slot
        // only while its d is set.
        CheckDecorsEquiped();
        pausescreen.ShowMissionTargetTexts (Slot1Mission.dt, Slot2Mission.dt, Slot3Mission.dt);
		// The mission type enum is passed as an int, so the pause screen's icons follow the enum's
		// order.
		pausescreen.ShowAllMachineIcons ((int)Slot1Mission.mty, (int)Slot2Mission.mty, (int)Slot3Mission.mty);
        pausescreen.ShowGoldBonusTexts(Slot1Mission.rg, Slot2Mission.rg, Slot3Mission.rg);
		// Invoke uses scaled time, so the start window waits if timeScale is 0.
		Invoke ("displayMissionsPopup", 0.1f);
	}

    /// <summary>
    /// Only Eat and EatInSingleGo missions change. Theme 2 turns Swimmers into Penguin and both
    /// Police and Diver into seal. Themes 1 and 3 turn Penguin back into Swimmers and seal into
    /// Diver or Police at random. Other theme numbers leave the enemy as it is, and the ref
    /// parameter changes the slot field itself.
    /// </summary>
    void ChangeTargetsThemeWise(ref Mission ms)
    {
        if (ms.mty == MissionType.Eat || ms.mty == MissionType.EatInSingleGo)
        {
            if (Menu.selectedThemeNumber == 2)
            {
                if (ms.et == EnemyType.Swimmers)
                    ms.et = EnemyType.Penguin;
                if (ms.et == EnemyType.Police)
                    ms.et = EnemyType.seal;
                if (ms.et == EnemyType.Diver)
                    ms.et = EnemyType.seal;
            }
            if (Menu.selectedThemeNumber == 1 || Menu.selectedThemeNumber == 3)
            {
                if (ms.et == EnemyType.Penguin)
                    ms.et = EnemyType.Swimmers;
                if (ms.et == EnemyType.seal)
                {
                    // Random.Range with ints excludes the maximum, so rnd is 0 or 1 with equal
                    // odds, and the clamp keeps it there.
                    int rnd = UnityEngine.Random.Range(0, 2);
                    rnd = rnd >= 2 ? 1 : rnd;  // failsafe
                    if (rnd == 0)
                        ms.et = EnemyType.Diver;
                    if (rnd == 1)
                        ms.et = EnemyType.Police;
                }
            }
        }
    }

    /// <summary>
    /// For each slot with a non-empty di, d starts true and becomes false at the first di entry
    /// that does not match, by ==, any of the selected shark's _assignedprops. With di {KingCrown,
    /// Shield} and only KingCrown assigned, d ends false. A slot with null or empty di keeps its
    /// earlier d.
    /// </summary>
    public void CheckDecorsEquiped ()
	{
		if (Slot1Mission.di != null && Slot1Mission.di.Length > 0) {
			Slot1Mission.d = true;
			for (int j = 0; j < Slot1Mission.di.Length; j++) {
				bool assigned = false;
				for (int k = 0; k < GameDataHandler.Instance.GameData.allsharkdata [SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; k++) {
					if (Slot1Mission.di [j] == GameDataHandler.Instance.GameData.allsharkdata [SharkSelection.SelectedShark.sharkindex]._assignedprops [k]) {
						assigned = true;
					}
				}
				if (!assigned) {
					Slot1Mission.d = false;
					break;
				}
			}
		}
		if (Slot2Mission.di != null && Slot2Mission.di.Length > 0) {
			Slot2Mission.d = true;
			for (int j = 0; j < Slot2Mission.di.Length; j++) {
				bool assigned = false;
				for (int k = 0; k < GameDataHandler.Instance.GameData.allsharkdata [SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; k++) {
					if (Slot2Mission.di [j] == GameDataHandler.Instance.GameData.allsharkdata [SharkSelection.SelectedShark.sharkindex]._assignedprops [k]) {
						assigned = true;
					}
				}
				if (!assigned) {
					Slot2Mission.d = false;
					break;
				}
			}
		}
		if (Slot3Mission.di != null && Slot3Mission.di.Length > 0) {
			Slot3Mission.d = true;
			for (int j = 0; j < Slot3Mission.di.Length; j++) {
				bool assigned = false;
				for (int k = 0; k < GameDataHandler.Instance.GameData.allsharkdata [SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; k++) {
					if (Slot3Mission.di [j] == GameDataHandler.Instance.GameData.allsharkdata [SharkSelection.SelectedShark.sharkindex]._assignedprops [k]) {
						assigned = true;
					}
				}
				if (!assigned) {
					Slot3Mission.d = false;
					break;
				}
			}
		}
	}

	void displayMissionsPopup ()
	{
		// Reached through Invoke from LoadMissions, so the slots and pause texts are ready when
		// the start window opens.
		missionstartwindow.GetComponent<InGameInitMissions> ().ShowMainWindow ();
	}
	public void IngameRewardSuccess ()
	{
		// The int overload excludes the maximum, so the chest gives 250 to 499 gold.
		int chestGold = UnityEngine.Random.Range (250, 500);
		mainShark_Player.gameObject.GetComponent<PlayerProps> ().ChestGoldEarnedUpdate (chestGold);
		if (PluginManager.Instance) {
			PluginManager.Instance.GameRelatedToast (chestGold + " Coins added Sucessfully");
		}
	}
	/// <summary>
	/// Writes the slot only when d is set and the help game is off; otherwise the last saved JSON
	/// stays, and progress in a slot with its decor requirement unmet is not persisted.
	/// </summary>
	public void SaveMission1Status ()
	{
		if (Slot1Mission.d && !Player.iAmInHelpGame) {
			PlayerPrefs.SetString ("TwoHeadSharkMission1Data", JsonUtility.ToJson (Slot1Mission));
		}
	}
	public void SaveMission2Status ()
	{
		if (Slot2Mission.d && !Player.iAmInHelpGame) {
			PlayerPrefs.SetString ("TwoHeadSharkMission2Data", JsonUtility.ToJson (Slot2Mission));
		}
	}
	public void SaveMission3Status ()
	{
		if (Slot3Mission.d && !Player.iAmInHelpGame) {
			PlayerPrefs.SetString ("TwoHeadSharkMission3Data", JsonUtility.ToJson (Slot3Mission));
		}
	}
	/// <summary>
	/// GetInt defaults to 0, and on first read the 0 is written back so the key exists afterwards.
	/// </summary>
	public  static int GetPlayedMissions ()
	{
		int MissCount = PlayerPrefs.GetInt ("DoubleSharkPlayedMissCount", 0);
		if (!PlayerPrefs.HasKey ("DoubleSharkPlayedMissCount")) {
			PlayerPrefs.SetInt ("DoubleSharkPlayedMissCount", MissCount);
		}
		return MissCount;
	}
	/// <summary>
	/// Two counters go up separately: the PlayerPrefs key and GameData.missionscompleted. Analytics
	/// receives the GameData value.
	/// </summary>
	public static void AddPlayerMissCount ()
	{
		int MissCount = GetPlayedMissions ();
		MissCount++;
		PlayerPrefs.SetInt ("DoubleSharkPlayedMissCount", MissCount);
		GameDataHandler.Instance.GameData.missionscompleted++;
		if (AnalyticsHandler_CaltaVo.Instance)
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Mission_Completed, GameDataHandler.Instance.GameData.missionscompleted);
        }

	}
	/// <summary>
	/// The order matters: SaveMission1Status writes the slot before CheckCard reads it back from
	/// PlayerPrefs. So the card check counts this achievement only if d was set and the help game
	/// was off.
	/// </summary>
	public void Mission1Achieved ()
	{
		pausescreen.ShowMission1AchieveMark ();
		SaveMission1Status ();
		showMissionCompletePopup ("Mission Accomplished", 1);
		AddPlayerMissCount ();
		all3comp += 1;
		CheckToLoad ();
		CheckForAchievements ();
        CheckCard();
	}
	public void Mission2Achieved ()
	{
		pausescreen.ShowMission2AchieveMark ();
		SaveMission2Status ();
		showMissionCompletePopup ("Mission Accomplished", 1);
		AddPlayerMissCount ();
		all3comp += 1;
		CheckToLoad ();
		CheckForAchievements ();
        CheckCard();
    }
	public void Mission3Achieved ()
	{
		pausescreen.ShowMission3AchieveMark ();
		SaveMission3Status ();
		showMissionCompletePopup ("Mission Accomplished", 1);
		AddPlayerMissCount ();
		all3comp += 1;
		CheckToLoad ();
		CheckForAchievements ();
        CheckCard();
    }
    /// <summary>
    /// Reads all three slots back from PlayerPrefs to see whether every one is marked achieved; a
    /// full set earns a card, shown on the found-card page.
    /// </summary>
    public void CheckCard()
    {
        // All three slots come from the saved JSON rather than the Slot fields, so an unsaved
        // achievement does not count toward the card.
        Mission mission1 = JsonUtility.FromJson<Mission>(PlayerPrefs.GetString("TwoHeadSharkMission1Data"));
        Mission mission2 = JsonUtility.FromJson<Mission>(PlayerPrefs.GetString("TwoHeadSharkMission2Data"));
        Mission mission3 = JsonUtility.FromJson<Mission>(PlayerPrefs.GetString("TwoHeadSharkMission3Data"));
        if (mission1.a && mission2.a && mission3.a)//all 3 done and replce
        {
            cardFoundPopup.SetActive(true);
        }
    }
	/// <summary>
	/// Runs on the third achievement. The 5 s Invoke lands after the roughly 3.6 s accomplished
	/// popup has finished, so the 'New Missions Loaded' popup follows it.
	/// </summary>
	void CheckToLoad ()
	{
		if (all3comp >= 3) {
			Invoke ("ReloadMissions", 5f);
		}
	}
	/// <summary>
	/// Clears d on all three slots before LoadMissions runs, and LoadMissions sets it again through
	/// CheckDecorsEquiped. Slots whose saved a is set are then advanced, and PlayerProps clears all
	/// mission progress.
	/// </summary>
	void ReloadMissions ()
	{
		all3comp = 0;
		Slot1Mission.d = false;
		Slot2Mission.d = false;
		Slot3Mission.d = false;
		showMissionCompletePopup ("New Missions Loaded", 2);
		pausescreen.ResetMissions ();
		LoadMissions ();
		mainShark_Player.GetComponent<PlayerProps> ().ResetAllMissions ();
	}
	/// <summary>
	/// Each threshold the mission count passes is reported again, not only the newest, so at 30
	/// missions both the 5 and 25 achievements are sent on every completion. The comparisons are
	/// strict: a count of exactly 5 reports nothing.
	/// </summary>
	void CheckForAchievements ()
	{

		if (GameDataHandler.Instance.GetMissionCount () > 5) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_5", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 25) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_25", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 50) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_50", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 75) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_75", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 100) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_100", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 150) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_150", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 200) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_200", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 250) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_250", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 300) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_300", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 350) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_350", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 400) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_400", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 450) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_450", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 500) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_500", 100.0f);
		}
		if (GameDataHandler.Instance.GetMissionCount () > 750) {
			GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_MISSIONS_750", 100.0f);
		}
	}
    #endregion

    public void TimerUpdate (string tmr)
	{
		timertext.text = tmr;
	}

    /// <summary>
    /// Moves the pointer to the shark's position and the map image to its negation, so the map
    /// scrolls against the shark. Unlike the same step in Update, it does not check multiplayer.
    /// </summary>
    public void SetMapPosition ()
    {
        if (mainShark_Player && setMapPos)  // only single player play
        {
            iTween.MoveTo(mapPointer, iTween.Hash("position", mainShark_Player.transform.position, "easetype", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "islocal", true));
            iTween.MoveTo(mapImg, iTween.Hash("position", -mainShark_Player.transform.position, "easetype", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "islocal", true));
            setMapPos = false;
        }
    }

    /// <summary>
    /// Same handling as the Escape branch in Update, without the ServerDataHandler exit-type check.
    /// It does nothing while the entrance plays, in the bonus level or in the help game. Otherwise
    /// it closes the topmost popup by its GameObject name, or opens the pause page when no popup is
    /// open.
    /// </summary>
    public void escapeBtnPressed() // mobile back button 
    {
       
        if (IngameEntrancePlaying) return;
        if (bonusLevelActivated) return;
        if (Player.Instance && Player.iAmInHelpGame) return;

        if (lastOpenedPopup.Count > 0)
        {
            // The names must match the scene objects exactly. The life-up and level-complete
            // popups close through their own classes; this method pops the list only in the last
            // branch and inside OnPauseCloseClick and HideGameDecorPurcasePopup.
            if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "Pause")
            {
                OnPauseCloseClick();
            }
            else if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "LifeUpPopup")
            {
				if (RPhotonController._ismultiplayermode)
				{
					LifeEndPopup.instance.OnCloseSavemePopupMultiplayer();
				}
				else
				{

					LifeEndPopup.instance.OnCloseClick();
				}
            }
            else if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "LevelCompPage")
            {
                LevelCompletePage.instance.OnNextClick();
            }
            else if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "DecorPurchasePopup")
            {
                HideGameDecorPurcasePopup();
            }
            else
            {
                // Any other popup is just deactivated and popped, with no change to timeScale or
                // the pause flags.
                lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.SetActive(false);
                lastOpenedPopup.RemoveAt(lastOpenedPopup.Count - 1);
            }
        }
        else
        {

            OnPauseClick();
        }
    } 
	void Update ()
	{
        // Escape is handled only when ServerDataHandler has BaseData with one of the two
        // back-button exit types; in any other case the key is ignored here.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && (ServerDataHandler.Instance.BaseData.exitPageAdType.Equals(ExitType.BACK_BUTTON_WITH_AD) || ServerDataHandler.Instance.BaseData.exitPageAdType.Equals(ExitType.BACK_BUTTON_WITH_OUT_AD)))
            {
                if (IngameEntrancePlaying) return;
                if (bonusLevelActivated) return;
                if (Player.Instance && Player.iAmInHelpGame) return;

                if (lastOpenedPopup.Count > 0)
                {
                    if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "Pause")
                    {
                        OnPauseCloseClick();
                    }
                    else if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "LifeUpPopup")
                    {
                        if (RPhotonController._ismultiplayermode)
                        {
                            LifeEndPopup.instance.OnCloseSavemePopupMultiplayer();
                        }
                        else
                        {

                            LifeEndPopup.instance.OnCloseClick();
                        }
                    }
                    else if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "LevelCompPage")
                    {
                        LevelCompletePage.instance.OnNextClick();
                    }
                    else if (lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.name == "DecorPurchasePopup")
                    {
                        HideGameDecorPurcasePopup();
                    }
                    else
                    {
                        lastOpenedPopup[lastOpenedPopup.Count - 1].gameObject.SetActive(false);
                        lastOpenedPopup.RemoveAt(lastOpenedPopup.Count - 1);
                    }
                }
                else
                {

                    OnPauseClick();
                }
            }
        }

        // Skipped in saved multiplayer mode; clearing setMapPos makes this a one-shot map update
        // per request.
        if (mainShark_Player && !Menu.multiplayerModeSaved && setMapPos)  // only single player play
        {
            iTween.MoveTo(mapPointer, iTween.Hash("position", mainShark_Player.transform.position, "easetype", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "islocal", true));
            iTween.MoveTo(mapImg, iTween.Hash("position", -mainShark_Player.transform.position, "easetype", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "islocal", true));
            setMapPos = false;
		}	 
	}
	public void ScoreUpdate (string str)
	{
		scoretext.text = str;
	}
	public void GoldCoinsUpdate (string st)
	{
		goldcoins.text = st;
	}
	/// <summary>
	/// Pushes the shop, so OnShopCloseCLick or the back key's generic branch must be what closes
	/// it.
	/// </summary>
	public void ShowShop ()
	{
        shop.SetActive(true);
        lastOpenedPopup.Add(shop.gameObject);
	}

	public void OnShopCloseCLick ()
	{
		shop.SetActive (false);
        lastOpenedPopup.RemoveAt(lastOpenedPopup.Count - 1);
	}
	/// <summary>
	/// Collects mission progress from PlayerProps before the three saves. Time.timeScale is global
	/// and carries into the next scene, so it goes back to 1 before SharkUpgrade loads; the
	/// interstitial is requested after the load call.
	/// </summary>
	public void ExitGameClick ()
	{
        mainShark_Player.gameObject.GetComponent<PlayerProps>().GetMissionStatus();
        SaveMission1Status();
        SaveMission2Status();
        SaveMission3Status();
        Time.timeScale = 1.0f;
		UnityEngine.Analytics.TutorialManager.StepComplete ();
		SceneLoader.sceneloader.LoadNextScene ("SharkUpgrade");
		Menu.ratePopUpPlacement = RatePopUpPlacement.Gameplay;
        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
    }

    /// <summary>
    /// Same exit as ExitGameClick with no ad, and the rate-popup placement is set before the scene
    /// load.
    /// </summary>
    public void ExitGameClick_Tutorial()
    {
        mainShark_Player.gameObject.GetComponent<PlayerProps>().GetMissionStatus();
        SaveMission1Status();
        SaveMission2Status();
        SaveMission3Status();
        Time.timeScale = 1.0f;
        UnityEngine.Analytics.TutorialManager.StepComplete();
        Menu.ratePopUpPlacement = RatePopUpPlacement.Tutorial;
        SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
    }
    /// <summary>
    /// Analytics gets the game page again here, and the counters start tweening from whatever the
    /// texts show.
    /// </summary>
    void Start ()
	{
		if (AnalyticsHandler_CaltaVo.Instance)
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Game_Page);	          
		update_Diamonds_Gold ();
    }

    /// <summary>
    /// Switches between normal mode (scale 8, fish raycast 25) and ant mode (scale 2, raycast 7)
    /// with a 0.5 s tween after 0.2 s. The button is then locked for 10 s until activateAntBtn, and
    /// that Invoke uses scaled time.
    /// </summary>
    public void antSharkClickBtn()
    {
        if(antSharkActivated)
        {
            antSharkActivated = false;
            AntSharkBtn.GetComponent<Image>().sprite = antsharkOFF;
            mainShark_Player.fishRaycastLength = 25;
            mainShark_Player.mySharkSize = new Vector3(8f, 8f, 8f);
            iTween.ScaleTo(mainShark_Player.gameObject, iTween.Hash("scale", mainShark_Player.mySharkSize, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.5f, "delay", 0.2f));
        }
        else
        {
            antSharkActivated = true;
            AntSharkBtn.GetComponent<Image>().sprite = antsharkON;
            mainShark_Player.fishRaycastLength = 7;
            mainShark_Player.mySharkSize = new Vector3(2f, 2f, 2f);
            iTween.ScaleTo(mainShark_Player.gameObject, iTween.Hash("scale", mainShark_Player.mySharkSize, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.5f, "delay", 0.2f));
        }
        
        AntSharkBtn.GetComponent<Button>().interactable = false;
        Invoke("activateAntBtn", 10);
    }

    void activateAntBtn()
    {
        AntSharkBtn.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Timeline from the start: tutorial text at 0 s, move hint at 6 s, boost hint at 21 s, and at
    /// 46 s the tutorial-complete object appears and fish stop. The waits use scaled time.
    /// </summary>
    IEnumerator showHelpHints ()
	{
        if (TutorialTxt)
            TutorialTxt.gameObject.SetActive(true);
        yield return new WaitForSeconds(6f);
        moveFinger.gameObject.SetActive(true);
        boostFinger.gameObject.SetActive(false);
        yield return new WaitForSeconds(15f);
        boostFinger.gameObject.SetActive(true);
        moveFinger.gameObject.SetActive(false);
        yield return new WaitForSeconds(25f);
        tutorialComplete.gameObject.SetActive(true);
        stopAllFishes_ForPause = true;
        boostFinger.gameObject.SetActive(false);
        moveFinger.gameObject.SetActive(false);
	}
	/// <summary>
	/// Builds a slot's text from its mty: an optional 'Wear a,b and ' prefix when di is not empty,
	/// a verb, c and a unit, with one trailing space trimmed. Eat with di {KingCrown}, c 15 and
	/// SmallFish gives 'Wear KingCrown and Eat 15 SmallFish'. Every type except Find reads
	/// di.Length, so di must not be null.
	/// </summary>
	public static string GenerateDisplayString (Mission ms)
	{
		string displayStr = string.Empty;
		if (ms.mty == MissionType.Eat) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			// wordingIndex is fixed at 5, so the switch appends 'Eat ' and the other cases are not
			// reached.
			int wordingIndex = 5;
            if (wordingIndex > 5)
                wordingIndex = 5;  // failsafe
            switch (wordingIndex) {
				case 0:
					displayStr += "Swallow ";
				break;
				case 1:
					displayStr += "Have a bite of ";
				break;
				case 2:
					displayStr += "Munch ";
				break;
				case 3:
					displayStr += "Have a meal of ";
				break;
				case 4:
					displayStr += "Feast upon ";
				break;
				case 5:
					displayStr += "Eat ";
				break;
				}
			displayStr += ms.c + " ";
            // Duck is shown as 'Birds'; any other enemy is written by its enum name.
            if (ms.et == EnemyType.Duck) 
                displayStr += "Birds ";
            else
                displayStr += ms.et + " ";
		}
		if (ms.mty == MissionType.EatInSingleGo) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			int wordingIndex = 5;
			if (wordingIndex > 5)
				wordingIndex = 5;  // failsafe
			switch (wordingIndex) {
			case 0:
				displayStr += "Swallow ";
				break;
			case 1:
				displayStr += "Have a bite of ";
				break;
			case 2:
				displayStr += "Munch ";
				break;
			case 3:
				displayStr += "Have a meal of ";
				break;
			case 4:
				displayStr += "Feast upon ";
				break;
			case 5:
				displayStr += "Eat ";
				break;
			}
			displayStr += ms.c + " ";
            if (ms.et == EnemyType.Duck)
                displayStr += "Birds ";
            else
                displayStr += ms.et + " ";
            // Appended after the enemy's own trailing space, so EatInSingleGo with c 6 and Duck
            // reads 'Eat 6 Birds  in a Single Go'.
            displayStr += " in a Single Go ";
		}
		if (ms.mty == MissionType.Swim) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			// Fixed at 0, so a Swim slot with c 1500 reads 'Go swimming for 1500m'.
			int wordingIndex = 0;
			if (wordingIndex > 1)
				wordingIndex = 1;  // failsafe

			switch(wordingIndex)
			{
				case 0:
					displayStr += "Go swimming for ";
				break;
				case 1:
					displayStr += "Swim for ";
				break;
			}
			displayStr += ms.c + "m ";
		}
		if (ms.mty == MissionType.Jump) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}

			// Jump with c 9 and no decor reads 'Jump 9 times over the surface'.
			displayStr += "Jump " + ms.c + " times over the surface ";
		}
		if (ms.mty == MissionType.Survive) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			int wordingIndex = 0;
			if (wordingIndex > 1)
				wordingIndex = 1;  // failsafe

			switch(wordingIndex)
			{
				case 0:
					displayStr += "Survive for ";
				break;
				case 1:
					displayStr += "Survive ";
				break;
			}
			displayStr += ms.c + " Seconds ";
		}
		if (ms.mty == MissionType.Find) {
			// Fixed at 1, giving 'Find '. Each fi value is cast to MissionFindables and written by
			// name with no separator, so two findables run together.
			int wordingIndex = 1;
			if (wordingIndex > 1)
				wordingIndex = 1;  // failsafe

			switch(wordingIndex)
			{
				case 0:
					displayStr += "Find the ";
				break;
				case 1:
					displayStr += "Find ";
				break;
			}
			if (ms.fi.Length > 0) {
				
				for (int i = 0; i < ms.fi.Length; i++) {
					displayStr += (MissionFindables)ms.fi [i];
				}
			}
		}
		if (ms.mty == MissionType.Earn) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			// Fixed at 1, so Earn with c 100 reads 'Collect 100 Gold'.
			int wordingIndex = 1;
			if (wordingIndex > 1)
				wordingIndex = 1;  // failsafe

			switch(wordingIndex)
			{
			case 0:
				displayStr += "Earn ";
				break;
			case 1:
				displayStr += "Collect ";
				break;
			}
			displayStr += ms.c + " Gold ";
		}
		if (ms.mty == MissionType.EarnInSingleGo) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			int wordingIndex = 1;
			if (wordingIndex > 1)
				wordingIndex = 1;  // failsafe
			switch(wordingIndex)
			{
			case 0:
				displayStr += "Earn ";
				break;
			case 1:
				displayStr += "Collect ";
				break;
			}
			displayStr += ms.c + " Gold In Single Go ";
		}
		if (ms.mty == MissionType.Score) {
			if (ms.di.Length > 0) {
				displayStr += "Wear ";
				for (int i = 0; i < ms.di.Length; i++) {
					displayStr += ms.di [i];
					if (i < ms.di.Length - 1) {
						displayStr += ",";
					}
				}
				displayStr += " and ";
			}
			displayStr += "Score " + ms.c + " or more ";
		}
		// Only one trailing space is removed, so each branch's final space disappears.
		if (displayStr [displayStr.Length - 1].Equals (' ')) {
			displayStr = displayStr.Remove (displayStr.Length - 1);
		}
		return displayStr;
	}

	/// <summary>
	/// Returns early until GameData.assigned is set. InitMissions runs at once and LoadMissions 1.5
	/// s later through Invoke, and the pause page, mission popup and hunger notice start hidden.
	/// </summary>
	public void OnSharkEntranceDone ()
	{
		if (!GameData.assigned) {
			return;
        }

        PausePage.SetActive(false);
        InitMissions ();
        Invoke ("LoadMissions", 1.5f);
 		missionCompletedPopup.SetActive (false);
		feelingHungry.gameObject.SetActive (false);
		if (Player.iAmInHelpGame) {
			StartCoroutine (showHelpHints ());
		}

	}
	/// <summary>
	/// The string's UTF-8 bytes are gzip-compressed in memory and returned as Base64. The inner
	/// using disposes the GZipStream before ms.ToArray, so the compressed data is complete when it
	/// is read.
	/// </summary>
	public static string Zip (string value)
	{
		//Transform string into byte[]      
		byte[] byteArray = Encoding.UTF8.GetBytes (value);

		using (MemoryStream ms = new MemoryStream ()) {
			//Compress
			using (GZipStream sw = new GZipStream (ms, CompressionMode.Compress)) {
				sw.Write (byteArray, 0, byteArray.Length);
			}

			//Transform byte[] zip data to string
			string zipped = Convert.ToBase64String (ms.ToArray ());
			Debug.LogError (zipped);
			UnZip (zipped);
			return zipped;
		}
	}
	/// <summary>
	/// Reverses Zip: Base64 to bytes, gzip decompression, then reading as text. StreamReader
	/// defaults to UTF-8, which matches Zip's encoding.
	/// </summary>
	public static string UnZip (string value)
	{
		//Transform string into byte[]
		byte[] byteArray = Convert.FromBase64String (value);

		//Decompress
		using (MemoryStream ms = new MemoryStream (byteArray)) {
			using (GZipStream sr = new GZipStream (ms, CompressionMode.Decompress)) {
				using (StreamReader reader = new StreamReader (sr)) {
					return reader.ReadToEnd ();
				}
			}
		}
	}
}
