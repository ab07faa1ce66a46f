/*
 * Drives the upgrade screen for the currently selected shark. On enable it shows that shark's
 * showcase model with its assigned props, fills the text and progress bars for survival time, bite
 * power and speed, and prices the next unit of each stat. The buy handlers charge gold at a price
 * that rises by one unit cost for every unit already bought, cap the stat at its maximum, and then
 * redraw through UpdateAllValues and ShowUpgradeSet; if gold is short they open the shop's gold
 * tab instead. Tab buttons switch between the power, head, body and wing item panels and highlight
 * the matching icon. Static helpers store a timestamp and a claim counter in PlayerPrefs and
 * report how much time has passed since that timestamp.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System;

#region
/// <summary>
/// The last instance to run Awake is stored in the static ins field, so other code can reach the
/// live screen without holding a reference to it.
/// </summary>
[Serializable]
public class SingleSharkUpgrade : MonoBehaviour
{
    public Text GoldAvl;
    public Text DiamondsAvl;
    public Text CSurvTime;
    public Text CBitePower;
    public Text CSpeed;
    public Text ExtTimeCost;
    public Text SurvTimePurchHint;
    public Text BitePowerPurcHint;
    public Text SpeedPurchHint;
    public Text BitePowerCost;
    public Text SpeedCost;
    public Text SharkName;

    /// <summary>
    /// Shark whose stats are shown and upgraded, taken from SharkSelection.SelectedShark on every
    /// enable. The purchase handlers change its Final* fields in place.
    /// </summary>
    SHARK selected;
    public ColorProgresser SurvTimeProgress;
    public ColorProgresser BitePwrProgress;
    public ColorProgresser SpeedProgress;
    public GameObject WingObj;
    public GameObject HeadObj;
    public GameObject TailObj;
    public GameObject PowerObj;

    public GameObject[] sharkshowcase;
    /// <summary>
    /// Set by InitSharkAndProps to the PlayerProps on the active showcase model, and static so
    /// other code can reach it. It stays at the last shown shark until the screen is enabled again.
    /// </summary>
    public static PlayerProps _selectedsharkdata;
    public smallSounds smallSound;
    public static SingleSharkUpgrade ins;

    public GameObject Multiplayerloader;
    public GameObject BuySurvivalTimeBtn;
    public GameObject BuyBitePowerBtn;
    public GameObject BuySpeedBtn;
    public GameObject SurvivalTimeFull;
    public GameObject BitePowerFull;
    public GameObject SpeedFull;

    public GameObject[] iconsAnimate;

    public static int TimeLeft_Knife;
    public Text knifeAvailable;
    const string PlayerPrefsSharkOffer_New = "LastOpendDiscountTime_New";
    const string PlayerPrefsSharkClaim_New = "SharkDiscountClaim_New";
    static long lastopendtime_New;
    /// <summary>
    /// 72 hours in seconds: 72 × 60 × 60 = 259200.
    /// </summary>
    int SecoundsTime_Knife = 72 * 60 * 60;
    private void OnEnable()
    {
        GameManagers.stopAllFishes_ForPause = false;
        UpgradeSharkSelection.sharkSel_Value = 2;
        selected = SharkSelection.SelectedShark;
        // Must run after selected is assigned, because it indexes the showcase array by
        // selected.sharkindex.
        InitSharkAndProps();
        // Clamping happens here, before ShowUpgradeSet, so the prices are computed from values
        // already held at their caps.
        UpdateAllValues();
        ShowUpgradeSet();

        OnHeadItmsIconClick();
        // Paired with the removal in OnDisable, so enabling the screen again does not add a second
        // handler.
        GameDataHandler.Instance.coinsupdated += UpdateHandler;
        tweenIcons(1);
    }
    void UpdateHandler()
    {
        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();
    }
    private void Awake()
    {
        ins = this;
        GameManagers.sharkCanAttack = false;
        Multiplayerloader.SetActive(false);
    }
    void OnDisable()
    {
        GameDataHandler.Instance.coinsupdated -= UpdateHandler;
    }
    void InitSharkAndProps()
    {
        for (int i = 0; i < sharkshowcase.Length; i++)
        {
            sharkshowcase[i].SetActive(false);
        }
        // Only the selected shark's model stays active. sharkindex must be a valid index into
        // sharkshowcase.
        sharkshowcase[selected.sharkindex].SetActive(true);
        _selectedsharkdata = sharkshowcase[selected.sharkindex].GetComponent<PlayerProps>();
        _selectedsharkdata.currentsharkindex = selected.sharkindex;

        // Reapplies every prop saved for this shark in GameData, in list order, to the showcase
        // model.
        for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[selected.sharkindex]._assignedprops.Count; i++)
        {
            _selectedsharkdata.ShowPlayerProps(GameDataHandler.Instance.GameData.allsharkdata[selected.sharkindex]._assignedprops[i]);
        }
    }
    void UpdateAllValues()
    {
        SharkName.text = LanguageHandler.GetCurrentLanguageText(selected.sharktype.ToString());
        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();

        SurvTimePurchHint.text = " " + selected.UnitSurvTime;
        BitePowerPurcHint.text = " " + selected.UnitBitePower;
        SpeedPurchHint.text = " " + selected.UnitSpeed;

        CSurvTime.text = selected.FinalSurvivalTime.ToString();
        CBitePower.text = selected.FinalBitePower.ToString();
        CSpeed.text = selected.FinalSharkSpeed.ToString();

        // The bars take a percentage. For example, FinalSurvivalTime 30 with MaxSurvTime 60 gives
        // 30 / 60 × 100 = 50. The float cast keeps the integer division from truncating this to 0.
        SurvTimeProgress.ShowProgress((float)selected.FinalSurvivalTime / selected.MaxSurvTime * 100f);
        BitePwrProgress.ShowProgress((float)selected.FinalBitePower / selected.MaxBitePower * 100f);
        SpeedProgress.ShowProgress((float)selected.FinalSharkSpeed / selected.MaxSpeed * 100f);


        // At or above the cap, the hint, the cost and the buy button are hidden, the "full" marker
        // is shown, and the stored value is clamped to the cap.
        if (selected.FinalSurvivalTime >= selected.MaxSurvTime)
        {
            SurvTimePurchHint.text = string.Empty;
            ExtTimeCost.transform.parent.gameObject.SetActive(false);
            selected.FinalSurvivalTime = selected.MaxSurvTime;

            BuySurvivalTimeBtn.SetActive(false);
            SurvivalTimeFull.SetActive(true);
        }
        else
        {
            ExtTimeCost.transform.parent.gameObject.SetActive(true);

            BuySurvivalTimeBtn.SetActive(true);
            SurvivalTimeFull.SetActive(false);
        }

        // Same cap handling as survival time: the hint, the cost and the buy button are hidden,
        // the full marker is shown, and the value is clamped.
        if (selected.FinalBitePower >= selected.MaxBitePower)
        {
            BitePowerPurcHint.text = string.Empty;
            BitePowerCost.transform.parent.gameObject.SetActive(false);
            selected.FinalBitePower = selected.MaxBitePower;

            BuyBitePowerBtn.SetActive(false);
            BitePowerFull.SetActive(true);
        }
        else
        {
            BitePowerCost.transform.parent.gameObject.SetActive(true);

            BuyBitePowerBtn.SetActive(true);
            BitePowerFull.SetActive(false);
        }

        // Speed hides its UI here like the other stats, but its value is clamped in the separate
        // check below.
        if (selected.FinalSharkSpeed >= selected.MaxSpeed)
        {
            SpeedPurchHint.text = string.Empty;
            SpeedCost.transform.parent.gameObject.SetActive(false);

            BuySpeedBtn.SetActive(false);
            SpeedFull.SetActive(true);
        }
        else
        {
            SpeedCost.transform.parent.gameObject.SetActive(true);

            BuySpeedBtn.SetActive(true);
            SpeedFull.SetActive(false);
        }

        if (selected.FinalSharkSpeed >= selected.MaxSpeed)
        {
            selected.FinalSharkSpeed = selected.MaxSpeed;
        }

    }
    public void UpdateGold()
    {
        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();
    }
    void ShowUpgradeSet()
    {
        // Counts the units already bought, using integer division, so UnitSurvTime must not be
        // zero. The price is UnitSurvTimeCost × (inc + 1). For example, with base 10, final 30,
        // unit 10 and unit cost 50: inc = 2 and the price is 150. A value clamped partway through
        // a unit, such as 35, still gives inc = 2.
        int inc = (selected.FinalSurvivalTime - selected.SurvivalTime) / selected.UnitSurvTime;
        int val = selected.UnitSurvTimeCost + (inc * selected.UnitSurvTimeCost);
        ExtTimeCost.text = val.ToString();

        inc = (selected.FinalBitePower - selected.BitePower) / selected.UnitBitePower;
        val = selected.UnitBitePowerCost + (inc * selected.UnitBitePowerCost);
        BitePowerCost.text = val.ToString();

        inc = (selected.FinalSharkSpeed - selected.SharkSpeed) / selected.UnitSpeed;
        val = selected.UnitSpeedCost + (inc * selected.UnitSpeedCost);
        SpeedCost.text = val.ToString();
    }

    // Button Events
    public void OnBackClick()
    {
        UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.UpgradeSharkSelect, ShowType.Alone);

        // Slides the upgrade background and the screenshot popup back to local x = 0 over 0.6
        // seconds while the selection page is shown.
        iTween.MoveTo(UIManager.instance.background_Upgrade, iTween.Hash("x", 0.0f, "easetype", iTween.EaseType.linear, "time", .6f, "islocal", true));
        iTween.MoveTo(UIManager.instance.screenShot_popup, iTween.Hash("x", 0.0f, "easetype", iTween.EaseType.linear, "time", .6f, "islocal", true));

        smallSound.playButtonSound();
    }
    public void OnPlayClick()
    {
        // Copies the saved menu mode into the controller before branching. In multiplayer mode it
        // starts matchmaking with a load timeout, shows the loader, and returns before the
        // level-select scene or the button sound.
        RPhotonController._ismultiplayermode = Menu.multiplayerModeSaved;
        if (RPhotonController._ismultiplayermode)
        {
            RPhotonController.sceneloaded = false;
            RPhotonController.singleton.CheckSceneLoadTimeOut();
            RPhotonController.singleton.CheckForPlayersndJoin();
            Multiplayerloader.SetActive(true);
            UIManager.instance.HideCurrentPage();
            return;
        }
        SceneLoader.sceneloader.LoadNextScene("LevelSelection");
        smallSound.playButtonSound();
    }

    public void OnSurvivalProgressClick(int no)
    {
        smallSound.playButtonSound();
    }
    IEnumerator LoadScene(string scenename)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(scenename);
        // Holds scene activation back until Unity reports 0.9 progress, the point where loading is
        // done and it waits only for activation. Activation is then allowed, so isDone can become
        // true.
        operation.allowSceneActivation = false;
        while (!operation.isDone)
        {
            if (operation.progress >= 0.9f)
            {
                operation.allowSceneActivation = true;
            }
            yield return new WaitForSeconds(0.001f);
        }
    }

    // Buy Props Events
    public void OnBuySurvTime()
    {
        // Recomputes the same price that ShowUpgradeSet displays, so the amount charged matches
        // the label.
        int inc = (selected.FinalSurvivalTime - selected.SurvivalTime) / selected.UnitSurvTime;
        int val = selected.UnitSurvTimeCost + (inc * selected.UnitSurvTimeCost);

        if (GameDataHandler.Instance.GetGold() >= val)
        {
            GameDataHandler.Instance.DeductGold(val);
            // The last unit may be cut short so the stat stops at MaxSurvTime.
            selected.FinalSurvivalTime = Mathf.Min(selected.FinalSurvivalTime + selected.UnitSurvTime, selected.MaxSurvTime);
            UpdateAllValues();
        }
        else
        {
            // When gold is short, nothing is deducted and the shop opens on its gold tab.
            // ShowUpgradeSet and the sound below still run in both cases.
            onGoldBtnClick();
        }
        ShowUpgradeSet();
        smallSound.playButtonSound();
    }
    public void OnBuyBitePower()
    {
        // Bite power follows the same price formula: UnitBitePowerCost × (units bought + 1), with
        // units bought counted by integer division by UnitBitePower.
        int inc = (selected.FinalBitePower - selected.BitePower) / selected.UnitBitePower;
        int val = selected.UnitBitePowerCost + (inc * selected.UnitBitePowerCost);

        if (GameDataHandler.Instance.GetGold() >= val)
        {
            GameDataHandler.Instance.DeductGold(val);
            // The last unit may be cut short so the stat stops at MaxBitePower.
            selected.FinalBitePower = Mathf.Min(selected.FinalBitePower + selected.UnitBitePower, selected.MaxBitePower);
            UpdateAllValues();
        }
        else
        {
            onGoldBtnClick();
        }
        ShowUpgradeSet();
        smallSound.playButtonSound();
    }

    public void OnBuySpeed()
    {
        // Speed follows the same price formula, with units bought counted from SharkSpeed in steps
        // of UnitSpeed.
        int inc = (selected.FinalSharkSpeed - selected.SharkSpeed) / selected.UnitSpeed;
        int val = selected.UnitSpeedCost + (inc * selected.UnitSpeedCost);

        if (GameDataHandler.Instance.GetGold() >= val)
        {
            GameDataHandler.Instance.DeductGold(val);
            // The last unit may be cut short so the stat stops at MaxSpeed.
            selected.FinalSharkSpeed = Mathf.Min(selected.FinalSharkSpeed + selected.UnitSpeed, selected.MaxSpeed);
            UpdateAllValues();
        }
        else
        {
            onGoldBtnClick();
        }
        ShowUpgradeSet();
        smallSound.playButtonSound();
    }

    public void onGoldBtnClick()
    {
        // The shop reads the static opentab field to pick its starting tab, so it is set before
        // the page is shown.
        Shop.opentab = "gold";
        UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        smallSound.playButtonSound();
    }
    public void onDiamondBtnClick()
    {
        Shop.opentab = "diamond";
        UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        smallSound.playButtonSound();
    }
    public void OncloseShopCLick()
    {
        smallSound.playButtonSound();
        UIManager.instance.HideCurrentPage();
    }

    /// <summary>
    /// Shrinks every icon except the one at index back to scale 1 and turns off all their rotateMe
    /// spinners. It then enlarges the chosen icon to 1.2 and restarts its spinner. Each icon's
    /// first child must carry a rotateMe, and index must be in range. The callers use 0 for powers,
    /// 1 for head, 2 for body and 3 for wing.
    /// </summary>
    void tweenIcons(int index)
    {
        for (int i = 0; i < iconsAnimate.Length; i++)
        {
            if (index != i)
            {
                iTween.ScaleTo(iconsAnimate[i],
                    iTween.Hash("x", 1f, "y", 1f,
                    "easetype", iTween.EaseType.easeInBack, "delay", 0, "time", .2f));
            }
            iconsAnimate[i].transform.GetChild(0).GetComponent<rotateMe>().enabled = false;
        }

        iTween.ScaleTo(iconsAnimate[index],
             iTween.Hash("x", 1.2f, "y", 1.2f,
             "easetype", iTween.EaseType.easeOutBack, "delay", 0, "time", .2f));
        iconsAnimate[index].transform.GetChild(0).GetComponent<rotateMe>().enabled = true;
    }
    public void OnPowersMainIconClick()
    {
        // Each tab handler activates exactly one of the four panels and deactivates the other
        // three.
        PowerObj.SetActive(true);
        WingObj.SetActive(false);
        HeadObj.SetActive(false);
        TailObj.SetActive(false);
        smallSound.playButtonSound();

        tweenIcons(0);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Powers Btn Clicked");
    }
    public void OnHeadItmsIconClick()
    {
        PowerObj.SetActive(false);
        WingObj.SetActive(false);
        HeadObj.SetActive(true);
        TailObj.SetActive(false);
        smallSound.playButtonSound();

        tweenIcons(1);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Head Itms Btn Clicked");
    }
    public void OnBodyItemIconClick()
    {
        PowerObj.SetActive(false);
        WingObj.SetActive(false);
        HeadObj.SetActive(false);
        // The body tab shows TailObj.
        TailObj.SetActive(true);
        smallSound.playButtonSound();

        tweenIcons(2);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Body Itms Btn Clicked");
    }
    public void OnWingItemIconClick()
    {
        PowerObj.SetActive(false);
        WingObj.SetActive(true);
        HeadObj.SetActive(false);
        TailObj.SetActive(false);
        smallSound.playButtonSound();

        tweenIcons(3);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Wing Itms Btn Clicked");
    }
    private void Update()
    {
    }
    public void SaveCurrentDatenTime_New()
    {
        // Stores the current local time as DateTime.ToBinary, written out as a decimal string,
        // since PlayerPrefs has no long type.
        PlayerPrefs.SetString(PlayerPrefsSharkOffer_New, DateTime.Now.ToBinary().ToString());
        // On the first save the claim counter starts at 1. Later saves add 1 to the stored value.
        if (!PlayerPrefs.HasKey(PlayerPrefsSharkClaim_New))
        {
            PlayerPrefs.SetInt(PlayerPrefsSharkClaim_New, 1);
        }
        else
        {
            int claimed = PlayerPrefs.GetInt(PlayerPrefsSharkClaim_New, 1);
            PlayerPrefs.SetInt(PlayerPrefsSharkClaim_New, claimed + 1);
        }
    }

    public static TimeSpan GetLastSavedTimeDiff_New()
    {
        // With no stored timestamp, it seeds one 24 hours in the past, so the first call returns
        // about 24 hours.
        if (!PlayerPrefs.HasKey(PlayerPrefsSharkOffer_New))
        {
            TimeSpan newspan = new TimeSpan(24, 0, 0);
            PlayerPrefs.SetString(PlayerPrefsSharkOffer_New, DateTime.Now.Subtract(newspan).ToBinary().ToString());

        }
        if (!PlayerPrefs.HasKey(PlayerPrefsSharkClaim_New))
        {
            PlayerPrefs.SetInt(PlayerPrefsSharkClaim_New, 1);
        }

        // The stored string must parse as Int64, or Int64.Parse throws. The default argument is
        // only used if the key is missing, and the code above has just ensured it exists.
        lastopendtime_New = Int64.Parse(PlayerPrefs.GetString(PlayerPrefsSharkOffer_New, DateTime.Now.ToBinary().ToString()));
        DateTime lastopendtimeobj = DateTime.FromBinary(lastopendtime_New);
        DateTime now = DateTime.Now;
        // Based on local time, so changing the device clock moves the result. It can be negative
        // if the clock was set back.
        TimeSpan diffTimeObj = now - lastopendtimeobj;
        return diffTimeObj;
    }
}
#endregion
