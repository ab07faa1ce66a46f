/*
 * Runs the single-player pause panel. On enable it scales in, marks the game paused, shows gold
 * and diamonds, refreshes the mission progress bars, loads the saved volume into the slider and
 * adds the session score. While enabled it follows the coin-updated event; when disabled it
 * unsubscribes and saves the slider volume. Other code supplies mission texts, icons, gold rewards
 * and achieved marks, and child 3 of each mission icon is the mark that stops its bar from being
 * overwritten by progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

    [Header("Missons Img")]
    public GameObject Mission1Icon;
    public GameObject Mission2Icon;
    public GameObject Mission3Icon;

    [Header("Gold Texts For Each Missions")]
    public Text mission1goldtxt;
    public Text mission2goldtxt;
    public Text mission3goldtxt;

    [Header("Mission Targets")]
    public Image TargetBar1;
    public Image TargetBar2;
    public Image TargetBar3;

    [Header("Header Texts")]
    public Text GoldAvl;
    public Text DiamondsAvl;
    /// <summary>
    /// Fetched lazily and stays null until GameManagers.Instance exists.
    /// </summary>
    PlayerProps pp;

    public UnityEngine.UI.Slider mainSlider;

    public GameObject missionsObj;
    public GameObject mapObj;
    public GameObject settingsObj;

    public GameObject missions_Hilite;
    public GameObject map_Hilite;
    public GameObject settings_Hilite;

    public Text DisplayMissionsTxt_1;
    public Text DisplayMissionsTxt_2;
    public Text DisplayMissionsTxt_3;

	/// <summary>
	/// Awake is empty, so pp is first fetched by UpdateMissionTargets or ResetMissions.
	/// </summary>
	void Awake () {
        
    }

    /// <summary>
    /// Assigns pp only when GameManagers.Instance exists; otherwise pp keeps its value and callers
    /// test it again.
    /// </summary>
    void GetPlayerProps()
    {
        if (GameManagers.Instance)
        {
            pp = GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>();
        }
    }

    private void OnEnable()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f,
            "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));

        GameManagers.setMapPos = true;

        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();

        // Bars are refreshed on each opening, since mission progress changes during play.
        UpdateMissionTargets();
        // Paired with the removal in OnDisable so each enable adds exactly one handler; without
        // it, repeated pausing would stack handlers and run UpdateCoins several times per change.
        GameDataHandler.Instance.coinsupdated += UpdateCoins;

        GameManagers.GamePaused = true;

        // When the key has never been saved, GetFloat returns 0, so the slider, and through Update
        // the listener volume, start at 0.
        mainSlider.value = 
            PlayerPrefs.GetFloat("gameVolume");

        // Runs on every opening, so sessionscoreearned is added each time the panel is shown.
        GameDataHandler.Instance.AddScore(PlayerProps.sessionscoreearned);
    }

    private void OnDisable()
    {
        GameDataHandler.Instance.coinsupdated -= UpdateCoins;

        // Stored so the next OnEnable restores the same slider position.
        PlayerPrefs.SetFloat("gameVolume", mainSlider.value);
    }
    /// <summary>
    /// Each tab method turns on one panel and its highlight and turns off the other two.
    /// </summary>
    public void showMissions()
    {
        missionsObj.gameObject.SetActive(true);
        mapObj.gameObject.SetActive(false);
        settingsObj.gameObject.SetActive(false);

        missions_Hilite.gameObject.SetActive(true);
        map_Hilite.gameObject.SetActive(false);
        settings_Hilite.gameObject.SetActive(false);
    }

    public void showMap()
    {
        missionsObj.gameObject.SetActive(false);
        mapObj.gameObject.SetActive(true);
        settingsObj.gameObject.SetActive(false);

        missions_Hilite.gameObject.SetActive(false);
        map_Hilite.gameObject.SetActive(true);
        settings_Hilite.gameObject.SetActive(false);
    }

    public void showSettings()
    {
        missionsObj.gameObject.SetActive(false);
        mapObj.gameObject.SetActive(false);
        settingsObj.gameObject.SetActive(true);

        missions_Hilite.gameObject.SetActive(false);
        map_Hilite.gameObject.SetActive(false);
        settings_Hilite.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides all three panels and highlights, leaving none of the tabs selected.
    /// </summary>
    public void showCards()
    {
        missionsObj.gameObject.SetActive(false);
        mapObj.gameObject.SetActive(false);
        settingsObj.gameObject.SetActive(false);

        missions_Hilite.gameObject.SetActive(false);
        map_Hilite.gameObject.SetActive(false);
        settings_Hilite.gameObject.SetActive(false);
    }

    void UpdateCoins()
    {
        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();
    }

	/// <summary>
	/// Only 1 selects the gold tab; any other value, such as 0 or 2, selects diamond. The static
	/// tab is set before ShowShop is called.
	/// </summary>
	public void showShopPopup(int i = 1)
    {
        if (i == 1)
        {
            Shop.opentab = "gold";
        }
        else
        {
            Shop.opentab = "diamond";
        }

        GameManagers.Instance.ShowShop();
    }

    /// <summary>
    /// Leaves the bars untouched in multiplayer mode, without player props, or in the help game.
    /// Bars whose mark is active keep their value, which is 1 after a ShowMission…AchieveMark call.
    /// </summary>
    void UpdateMissionTargets()
    {
        if (pp == null)
        {
            GetPlayerProps();
        }

        if (RPhotonController._ismultiplayermode)
            return;
        
        if (!pp)
            return;


        if (Player.iAmInHelpGame)
            return;

        // Example: with only mission 2 marked, bars 1 and 3 take GetMissionProgress(1) and (3)
        // while bar 2 stays full.
        if (!Mission1Icon.transform.GetChild(3).gameObject.activeInHierarchy)
            TargetBar1.fillAmount = pp.GetMissionProgress(1);
        if (!Mission2Icon.transform.GetChild(3).gameObject.activeInHierarchy)
            TargetBar2.fillAmount = pp.GetMissionProgress(2);
        if (!Mission3Icon.transform.GetChild(3).gameObject.activeInHierarchy)
            TargetBar3.fillAmount = pp.GetMissionProgress(3);
    }

    /// <summary>
    /// Each argument is looked up through LanguageHandler, so callers pass keys rather than display
    /// text.
    /// </summary>
    public void ShowMissionTargetTexts(string m1txt, string m2txt, string m3txt)
    {
        DisplayMissionsTxt_1.text = LanguageHandler.GetCurrentLanguageText(m1txt);
        DisplayMissionsTxt_2.text = LanguageHandler.GetCurrentLanguageText(m2txt);
        DisplayMissionsTxt_3.text = LanguageHandler.GetCurrentLanguageText(m3txt);
    }

    /// <summary>
    /// Child 1 of each mission icon holds one icon per mission type; only the child whose index
    /// equals the type is shown, so a type outside 0 to childCount-1 hides them all. Type 6 also
    /// fills in its findable sub-icons from the matching slot mission.
    /// </summary>
    public void ShowAllMachineIcons(int mission1Type, int mission2Type,int mission3Type)
    {
        for (int i = 0; i < Mission1Icon.transform.GetChild(1).childCount; i++)
        {
            if (mission1Type == i)
            {
                Mission1Icon.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
                if (i==6)   //Findables
                {
                    ShowFindables(Mission1Icon.transform.GetChild(1).GetChild(i), GameManagers.Instance.Slot1Mission);
                }
            }
            else
                Mission1Icon.transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < Mission2Icon.transform.GetChild(1).childCount; i++)
        {
            if (mission2Type == i)
            {
                Mission2Icon.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
                if (i == 6)   //Findables
                {
                    ShowFindables(Mission2Icon.transform.GetChild(1).GetChild(i), GameManagers.Instance.Slot2Mission);
                }
            }
            else
                Mission2Icon.transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < Mission3Icon.transform.GetChild(1).childCount; i++)
        {
            if (mission3Type == i)
            {
                Mission3Icon.transform.GetChild(1).GetChild(i).gameObject.SetActive(true);
                if (i == 6)   //Findables
                {
                    ShowFindables(Mission3Icon.transform.GetChild(1).GetChild(i), GameManagers.Instance.Slot3Mission);
                }
            }
            else
                Mission3Icon.transform.GetChild(1).GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every child first so icons from an earlier mission do not remain, then shows each
    /// index listed in slotmiss.fi; for example fi of {0, 2} shows children 0 and 2. An index of
    /// childCount or more makes GetChild throw.
    /// </summary>
    void ShowFindables(Transform mainparent,Mission slotmiss)
    {
        for (int i = 0; i < mainparent.childCount; i++)
        {
            mainparent.GetChild(i).gameObject.SetActive(false);
        }

        for (int j = 0; j < slotmiss.fi.Length; j++)
        {
            mainparent.GetChild(slotmiss.fi[j]).gameObject.SetActive(true);
        }
    }

    public void ShowGoldBonusTexts(int mission1Gold, int mission2Gold, int mission3Gold)
    {
        mission1goldtxt.text = mission1Gold.ToString();
        mission2goldtxt.text = mission2Gold.ToString();
        mission3goldtxt.text = mission3Gold.ToString();
    }

    /// <summary>
    /// Sets the mark and fills the bar; UpdateMissionTargets then leaves this bar alone.
    /// </summary>
    public void ShowMission1AchieveMark()
    {
        Mission1Icon.transform.GetChild(3).gameObject.SetActive(true);
        TargetBar1.fillAmount = 1f;
    }
    public void ShowMission2AchieveMark()
    {
        Mission2Icon.transform.GetChild(3).gameObject.SetActive(true);
        TargetBar2.fillAmount = 1f;
    }
    public void ShowMission3AchieveMark()
    {
        Mission3Icon.transform.GetChild(3).gameObject.SetActive(true);
        TargetBar3.fillAmount = 1f;
    }

    /// <summary>
    /// Marks are cleared before UpdateMissionTargets runs, because it skips any bar whose mark is
    /// still active; the bars are then refilled from the reset progress.
    /// </summary>
    public void ResetMissions()
    {
         if (pp == null)
        {
            GetPlayerProps();
        }

        Mission1Icon.transform.GetChild(3).gameObject.SetActive(false);
        Mission2Icon.transform.GetChild(3).gameObject.SetActive(false);
        Mission3Icon.transform.GetChild(3).gameObject.SetActive(false);

        TargetBar1.fillAmount = 0;
        TargetBar2.fillAmount = 0;
        TargetBar3.fillAmount = 0;

        pp.ResetMiss(1);
        pp.ResetMiss(2);
        pp.ResetMiss(3);

        UpdateMissionTargets();
    }

    /// <summary>
    /// Copies the slider to the global listener volume whenever they differ, so dragging the slider
    /// takes effect at once.
    /// </summary>
    private void Update()
    {
        if(AudioListener.volume != mainSlider.value)
        {
            AudioListener.volume = mainSlider.value;
        }
    }
}
