/*
 * Drives the shark upgrade screen, a sideways carousel of shark models that the player steps
 * through, showing each shark's stats, props and lock state. Lock state comes from GameDataHandler
 * as an integer per shark. CheckForLocks first grants free unlocks earned by mission count, then
 * turns the current shark's lock value into the single unlock button to show. The gold, diamond,
 * in-app and share paths each change that state and then call CheckForLocks again. A 24-hour
 * discount picks one locked shark at random and stores it in PlayerPrefs with a timestamp; Update
 * counts it down and draws a new one when it expires.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Static fields keep their values across scene loads for as long as the process runs; instance is
/// assigned in Start.
/// </summary>
public class UpgradeSharkSelection : MonoBehaviour
{
    /// <summary>
    /// 1 while browsing the carousel and 3 while a camera mode is open; OnEnable and camCloseClick
    /// set it back to 1.
    /// </summary>
    public static int sharkSel_Value = 1;
    public GameObject[] sharks;
    public Animator[] sharksController;
    public GameObject nxtbtn, prevbtn;
    public Text sharkname, goldavl, diamavail, survivaltime, SharkSpeed, BitePower;
    public Transform Eatablelist, LockBtns;
    public GameObject FbShareBtn;
    public Text sharkcost, SharkNamenPopup;
    public GameObject AllButtons, camCloseBtn;
    public Image sharkunlockbar;
    private Vector3 sharkmainpos;
    public Text diamondcost, diamondOfferCost;
    /// <summary>
    /// Position of the shown shark in sharks, sharksController and the SharkSelection list. The
    /// next and previous handlers keep it between 0 and sharks.Length - 1, and it is saved as
    /// lastUsedShark when a shark is selected.
    /// </summary>
    private int currentsharkindex;
    /// <summary>
    /// Data for the shark at currentsharkindex, fetched again with ss.GetShark whenever the index
    /// changes; its costs and stats feed the buy handlers and UpdateDetails.
    /// </summary>
    private SHARK currentshark;
    public SharkSelection ss;
    public GameObject sharkSelParent;

    /// <summary>
    /// Diamond unlock button, which is child 2 of LockBtns, captured by CheckForLocks. The diamond
    /// popup methods use it, so CheckForLocks must have run at least once before they are called.
    /// </summary>
    private GameObject popup;
    public static UpgradeSharkSelection instance;
    public GameObject offerSharkImg, offerPricePatch;
    public GameObject PromoCodePopup, PromoCodeBtn;
    public Text sharkDiscountTimeTxt;
    public Text PromoTextEnter;
    public GameObject antsharkDesc;
    public smallSounds smallSound;
    /// <summary>
    /// Missions per free-unlock tier. CheckForLocks frees SHARK2 at 28 played missions, SHARK3 at
    /// 56, and so on up to SHARK10 at 252.
    /// </summary>
    public const int unlocksharkmissioncount = 28;
    /// <summary>
    /// Indices 2 to 9 whose lock value is 2 or more, rebuilt from GameDataHandler each time it is
    /// needed; the discount shark is drawn from this list.
    /// </summary>
    public List<int> LockedSharks = new List<int>();
    public GameObject sharkUnlockedBlasts;
    /// <summary>
    /// Set when the share unlock starts; Update clears it once the SHARK2 timer unlocks that shark.
    /// </summary>
    public static bool upgradeShareBtnClick = false;

    /// <summary>
    /// Shows every shark model at once with the navigation buttons hidden, the reverse of
    /// SetSharksPageReady.
    /// </summary>
    void ShowSharksIntro()
    {
        nxtbtn.SetActive(false);
        prevbtn.SetActive(false);
        for (int i = 0; i < sharks.Length; i++)
        {
            sharks[i].SetActive(true);
        }

    }
    /// <summary>
    /// Leaves only the first shark active, at the saved main position, and parks the others 1000
    /// units to the right, deactivated. It relies on sharkmainpos, which OnEnable captures.
    /// </summary>
    void SetSharksPageReady()
    {
        nxtbtn.SetActive(true);
        prevbtn.SetActive(true);
        for (int i = 0; i < sharks.Length; i++)
        {
            if (i == 0)
            {
                sharks[i].SetActive(true);
                sharks[i].transform.position = sharkmainpos;
            }
            else
            {
                sharks[i].transform.position = sharkmainpos + new Vector3(1000, 0, 0);
                sharks[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Activates the shark at index without deactivating the others, then shows each prop assigned
    /// to the shark at currentsharkindex. Callers set currentsharkindex to index first, so both
    /// refer to the same shark.
    /// </summary>
    void ShowShark(int index)
    {
        for (int i = 0; i < sharks.Length; i++)
        {
            if (index == i)
            {
                sharks[i].SetActive(true);
            }
            else
            {
            }
        }

        for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[currentsharkindex]._assignedprops.Count; i++)
        {
            sharks[currentsharkindex].GetComponent<PlayerProps>().ShowPlayerProps(
                GameDataHandler.Instance.GameData.allsharkdata[currentsharkindex]._assignedprops[i]);

        }
    }

    /// <summary>
    /// Applies mission-count free unlocks, then maps the current shark's lock value to one active
    /// child of LockBtns and fills in the gold and diamond cost labels.
    /// </summary>
    void CheckForLocks()
    {


        #region Condition_For_Making_Shark_Free
        // Each tier lowers a lock value of 2 or more to 1 once played missions reach its multiple
        // of 28. Example: with 60 played missions the 28 and 56 checks pass, so SHARK2 and SHARK3
        // can be lowered, but SHARK4, which needs 84, cannot. Values that are already 0 or 1 are
        // left alone.
        if (GameManagers.GetPlayedMissions() >= unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK2) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK2, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 2 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK3) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK3, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 3 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK4) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK4, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 4 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK5) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK5, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 5 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK6) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK6, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 6 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK7) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK7, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 7 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK8) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK8, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 8 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK9) >= 2){
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK9, 1);
            }
        }
        if (GameManagers.GetPlayedMissions() >= 9 * unlocksharkmissioncount)
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK10) >= 2)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK10, 1);
            }
        }
        #endregion

        // Read after the free unlocks above, so the button choice sees their result.
        SHARK sk = ss.GetShark(currentsharkindex);

        int locked = GameDataHandler.Instance.GetSharkLock(sk.sharktype);
        // A lock value of 1 with a gold cost of 0 becomes a full unlock. The value is then read
        // again, so the loop below treats it as 0.
        if (locked == 1)
        {
            if (sk.sharkcost == 0)
            {
                GameDataHandler.Instance.UnlockShark(sk.sharktype, 0);
            }
            locked = GameDataHandler.Instance.GetSharkLock(sk.sharktype);

        }
        // Child i of LockBtns stands for lock value i: only the child matching locked stays
        // active, and a value of 3 reuses child 2. Example: a lock value of 1 shows child 1, the
        // gold cost button.
        for (int i = 0; i < LockBtns.childCount; i++)
        {
            if (i == locked)
            {
                if (i != 3)
                {
                    LockBtns.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    LockBtns.GetChild(i-1).gameObject.SetActive(true);
                }
               
                // The offer badge is updated only while some shark is still locked; it shows when
                // this shark is the one stored as the discount shark.
                if (LockedSharks.Count > 0)
                {

                    if (currentsharkindex == PlayerPrefs.GetInt("sharkDiscountFor24"))
                    {
                        offerSharkImg.gameObject.SetActive(true);
                    }
                    else
                    {
                        offerSharkImg.gameObject.SetActive(false);
                    }
                }

                // At index 1 a locked shark shows the share button in place of its lock button.
                if (currentsharkindex == 1)
                {
                   
                        if (locked > 0)
                        {
                            FbShareBtn.SetActive(true);
                            LockBtns.GetChild(i).gameObject.SetActive(false);
                        }
                        else
                        {
                            FbShareBtn.SetActive(false);
                        }
                  
                }
                else
                {
                    FbShareBtn.SetActive(false);
                }
            }
            else
            {
                LockBtns.GetChild(i).gameObject.SetActive(false);
            }
            // The cost labels are filled on every pass, whatever the lock value. Example: a
            // diamond cost of 75 shows 75, and integer halving shows 37 as the offer price.
            if (i == 2)
            {
                diamondcost.text = sk.sharkcostwDiamond.ToString();
                diamondOfferCost.text = (sk.sharkcostwDiamond / 2).ToString();
                // The child at index 1 of the diamond button is hidden here; OpenDiamUnlockPopup
                // tweens its scale.
                popup = LockBtns.GetChild(i).gameObject;
                popup.transform.GetChild(1).gameObject.SetActive(false);
            }
            if (i == 1)
            {
                sharkcost.text = sk.sharkcost.ToString();

            }
        }
    }

    /// <summary>
    /// Opens the diamond unlock page. It disables the diamond button and scales the carousel parent
    /// to zero so the sharks don't show behind the page; OnCloseDiamUnlockPopup and GetWithDiamonds
    /// restore both.
    /// </summary>
    public void OpenDiamUnlockPopup()
    {
        popup.GetComponent<Button>().interactable = false;
        sharks[0].transform.parent.localScale = Vector3.zero;
        // Progress toward the free unlock of this shark, played missions / (28 × index), as
        // CheckForLocks frees it. Example: 14 played on index 1 gives 14/28 = 0.5. It is not
        // clamped, so it can go above 1.
        var percent = ((float)GameManagers.GetPlayedMissions() / (unlocksharkmissioncount * currentsharkindex));
        sharkunlockbar.fillAmount = percent;
        SharkNamenPopup.text = LanguageHandler.GetCurrentLanguageText(currentshark.SharkName);
        UIManager.instance.ShowPage(PageType.GetSharkpopup, ShowType.Alone);
        // The half-price patch shows only for the shark stored as the current discount shark.
        if (currentsharkindex == PlayerPrefs.GetInt("sharkDiscountFor24"))
        {
             offerPricePatch.gameObject.SetActive(true);
        }
        else
        {
            offerPricePatch.gameObject.SetActive(false);
        }

        iTween.ScaleFrom(popup.transform.GetChild(1).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f,
            "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Reverses OpenDiamUnlockPopup and hides the page on top.
    /// </summary>
    public void OnCloseDiamUnlockPopup()
    {
        popup.GetComponent<Button>().interactable = true;
        sharks[0].transform.parent.localScale = Vector3.one;
        UIManager.instance.HideCurrentPage();
    }

    /// <summary>
    /// Charges half the diamond cost for the discount shark and the full cost for any other. If the
    /// balance is too low it opens the diamond shop instead and changes nothing.
    /// </summary>
    public void GetWithDiamonds()
    {
        SHARK sk = ss.GetShark(currentsharkindex);
        int offer;
        // The offer is the shark the popup badge shows, kept under this key across restarts.
        offeredSharkNum = PlayerPrefs.GetInt("sharkDiscountFor24");
        // Example: a cost of 100 on the discount shark needs and deducts 50; on any other shark it
        // needs and deducts 100.
        if (currentsharkindex == offeredSharkNum)
        {
            offer = sk.sharkcostwDiamond / 2;
        }
        else
        {
            offer = sk.sharkcostwDiamond;
        }
        if (GameDataHandler.Instance.GetDiamond() >= offer)
        {
            if (currentsharkindex == offeredSharkNum)
            {
                GameDataHandler.Instance.DeductDiamonds(sk.sharkcostwDiamond / 2);
                LockedSharks.Clear();
                for (int i = 2; i < 10; i++)
                {
                    if (GameDataHandler.Instance.GetSharkLock(i) >= 2)
                    {
                        LockedSharks.Add(i);
                    }
                }

            }
            else
            {
                GameDataHandler.Instance.DeductDiamonds(sk.sharkcostwDiamond);
                LockedSharks.Clear();
                for (int i = 2; i < 10; i++)
                {
                    if (GameDataHandler.Instance.GetSharkLock(i) >= 2)
                    {
                        LockedSharks.Add(i);
                    }
                }
            }
            // playHappyAnim runs before UnlockShark, so the CheckForLocks call after UnlockShark
            // is the one that picks up the new lock value. The carousel scale is set back to one
            // at the end.
            playHappyAnim();
            sharkUnlockedBlasts.gameObject.SetActive(true);
            GameDataHandler.Instance.UnlockShark(sk.sharktype, 0);
            OnCloseDiamUnlockPopup();
            CheckForLocks();
            updatecoins();
            // PluginManager may be absent, in which case the toast is skipped.
            if (PluginManager.Instance)
            {
                PluginManager.Instance.GameRelatedToast("Shark Unlocked Successfully");
            }
            sharks[0].transform.parent.localScale = Vector3.one;
        }
        else
        {
            onDiamondBtnClick();
        }
    }



    /// <summary>
    /// Lower-cases the typed text and each server promo code, compares them, and passes the first
    /// match's code, data and expiry to the promo callback. If nothing matches, or no server data
    /// has loaded yet, it does nothing.
    /// </summary>
    public void PromoCodeBtnClick()
    {
        if (ServerDataHandler.Instance != null && ServerDataHandler.Instance.BaseData != null)
        {
            foreach (GamePromo item in ServerDataHandler.Instance.BaseData.GamePromo)
            {
                if (PromoTextEnter.text.ToLower().Equals(item.Promocode.ToLower()))
                {
                    BridgeManager_Caltavo.Instance.OnPromoCallBack(item.Promocode, item.Data, item.PromoCodeExpityDate);
                    return;
                }
            }
        }
    }

    public void openPromoCodePopup()
    {
        UIManager.instance.ShowPage(PageType.promoCodePopup, ShowType.Alone);
        // Scales the popup up from 20 percent over half a second.
        iTween.ScaleFrom(PromoCodePopup.gameObject, iTween.Hash("x", 0.2f, "y", 0.2f,
        "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
    }

    public void ClosePromoCodePopup()
    {
        PromoCodePopup.gameObject.SetActive(false);
    }


    /// <summary>
    /// Invoked one second after playHappyAnim sets Celebrate. It ends the animation for whichever
    /// shark is at currentsharkindex at that moment.
    /// </summary>
    void setAnimFalse()
    {
        sharksController[currentsharkindex].SetBool("Celebrate", false);
    }

    /// <summary>
    /// Starts the social login for the shark unlock when its handler exists, and marks the share as
    /// started even when the handler is missing.
    /// </summary>
    public void OnFbShareUnlockClick()
    {
        if (FacebookHandler_CaltaVo.Instance)
        {
            FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.UNLOCKSHARK, null);
        }

        upgradeShareBtnClick = true;
    }
    /// <summary>
    /// Counts OnEnable calls for the life of the process; every third call schedules the promo
    /// popup.
    /// </summary>
    public static int UpgradeIAP_popupCount = 0;
    /// <summary>
    /// True while a camera mode is open; Update reads the mouse axes only while it is set.
    /// </summary>
    public static bool canRotateShark = false;
    public Text SecondSharkPriceTxt;
    /// <summary>
    /// Index of the discounted shark, mirrored in PlayerPrefs under sharkDiscountFor24.
    /// </summary>
    public static int offeredSharkNum;
    public Text shark_2UnlockTxt;
    #region In App Purchase
    /// <summary>
    /// Starts the store purchase, then refreshes the lock buttons and coin labels from the current
    /// data.
    /// </summary>
    public void OnSecondSharkBuyClick()
    {
        PluginManager.Instance.PurchaseProduct(PluginManager.ProductId.UnlockSecondShark,
            PluginManager.InAppPriceType.Normal_Subscription);

        CheckForLocks();
        updatecoins();
    }

    #endregion

    /// <summary>
    /// Gold path: with enough gold the shark is unlocked and charged; otherwise the gold shop
    /// opens. The lock buttons and coin labels are refreshed in both cases.
    /// </summary>
    public void OnSharkBuyClick()
    {
        smallSound.playButtonSound();
        if (GameDataHandler.Instance.GetGold() >= currentshark.sharkcost)
        {
            GameDataHandler.Instance.UnlockShark(currentshark.sharktype, 0);
            GameDataHandler.Instance.DeductGold(currentshark.sharkcost);
            playHappyAnim();
        }
        else
        {
            onGoldBtnClick();
        }
        CheckForLocks();
        updatecoins();
    }

    /// <summary>
    /// Plays the Celebrate animation for one second and reports the achievement matching the
    /// current shark type. SHARK1 and SHARK2 report nothing here.
    /// </summary>
    public void playHappyAnim()
    {
        sharksController[currentsharkindex].SetBool("Celebrate", true);
        Invoke("setAnimFalse", 1);

        if (currentshark.sharktype == SharkType.SHARK3)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK3", 100f);

        }
        if (currentshark.sharktype == SharkType.SHARK4)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK4", 100f);
        }
        if (currentshark.sharktype == SharkType.SHARK5)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK5", 100f);
        }
        if (currentshark.sharktype == SharkType.SHARK6)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK6", 100f);
        }
        if (currentshark.sharktype == SharkType.SHARK7)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK7", 100f);
        }
        if (currentshark.sharktype == SharkType.SHARK8)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK8", 100f);
        }
        if (currentshark.sharktype == SharkType.SHARK9)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK9", 100f);
        }
        if (currentshark.sharktype == SharkType.SHARK10)
        {
            GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK10", 100f);
        }

        CheckForLocks();
        updatecoins();
    }
    /// <summary>
    /// Moves one shark to the right and stops at the last. The shark data is fetched before
    /// CheckfrBtns, CheckForLocks and UpdateDetails run, because they read it.
    /// </summary>
    public void OnNextSharkSel()
    {
        sharkUnlockedBlasts.gameObject.SetActive(false);
        checkAllSharksStatus();
        sharks[0].transform.parent.localScale = Vector3.one;
        currentsharkindex++;
        if (currentsharkindex > sharks.Length - 1)
        {
            currentsharkindex = sharks.Length - 1;
        }

        ShowShark(currentsharkindex);
        currentshark = ss.GetShark(currentsharkindex);
        CheckfrBtns();
        CheckForLocks();
        UpdateDetails();
        sharkPos(currentsharkindex);
        // Index 6 also shows an extra description panel.
        if (currentsharkindex == 6)
        {
            showAntDesc(true);
        }
        else
        {
            showAntDesc(false);
        }
    }

    /// <summary>
    /// Mirror of OnNextSharkSel, clamped at index 0.
    /// </summary>
    public void OnPrevSharkSel()
    {
        sharkUnlockedBlasts.gameObject.SetActive(false);
        checkAllSharksStatus();
        sharks[0].transform.parent.localScale = Vector3.one;
        currentsharkindex--;
        if (currentsharkindex < 0)
        {
            currentsharkindex = 0;
        }

        ShowShark(currentsharkindex);
        currentshark = ss.GetShark(currentsharkindex);
        CheckfrBtns();
        CheckForLocks();
        UpdateDetails();
        sharkPos(currentsharkindex);
        if (currentsharkindex == 6)
        {
            showAntDesc(true);
        }
        else { showAntDesc(false); }
    }
    void showAntDesc(bool status)
    {
        antsharkDesc.gameObject.SetActive(status);
    }
    private int SharkDiscountSeconds;
    int positionedSharkIndex;
    /// <summary>
    /// Slides the carousel parent to the local x for index over half a second. Example: index 3
    /// moves to -1800. Indices outside 0 to 9 leave the carousel where it is.
    /// </summary>
    void sharkPos(int index)
    {
        positionedSharkIndex = index;
        if (index == 0)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", 0,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 1)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -600,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 2)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -1200,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 3)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -1800,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 4)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -2400,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 5)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -3000,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 6)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -3700,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 7)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -4400,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 8)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -5185,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
        else if (index == 9)
        {
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -6154,
              "easetype", iTween.EaseType.linear, "time", 0.5f, "islocal", true));
        }
    }

    /// <summary>
    /// Writes the current shark's final stats and its name in the current language; currentshark
    /// must be set first.
    /// </summary>
    void UpdateDetails()
    {
        survivaltime.text = currentshark.FinalSurvivalTime.ToString();
        SharkSpeed.text = currentshark.FinalSharkSpeed.ToString();
        BitePower.text = currentshark.FinalBitePower.ToString();
        sharkname.text = LanguageHandler.GetCurrentLanguageText(currentshark.SharkName);
    }

    /// <summary>
    /// Does per-frame work only in the scene named SharkUpgrade: the discount countdown and redraw,
    /// the timed SHARK2 unlock, and the daily bonus flag.
    /// </summary>
    void Update()
    {
        if (Application.loadedLevelName != "SharkUpgrade")
        {
            return;
        }
        if (canRotateShark)
        {
            float r_x = Input.GetAxis("Mouse X") * 2 * Mathf.Deg2Rad;
            float r_y = Input.GetAxis("Mouse Y") * 2 * Mathf.Deg2Rad;
        }
        // Seconds left in the 24-hour discount, shown as hours, minutes and seconds. Example:
        // 86400 minus 82675 elapsed gives 3725, shown as 01:02:05.
        SharkDiscountSeconds = (int)(discountSecoundsTime - GetLastSavedTimeDiff().TotalSeconds);
        sharkDiscountTimeTxt.text = string.Format("{0:00}:{1:00}:{2:00}", (SharkDiscountSeconds / 3600),
                 (SharkDiscountSeconds % 3600) / 60, (SharkDiscountSeconds % 3600) % 60);

        // When time runs out and some shark is locked, a new discount shark is drawn at random
        // from the rebuilt list and saved. The timestamp is then reset, which restarts the 24
        // hours.
        if (SharkDiscountSeconds <= 0 && LockedSharks.Count > 0)
        {
            LockedSharks.Clear();
            for (int i = 2; i < 10; i++)
            {
                if (GameDataHandler.Instance.GetSharkLock(i) >= 2)
                {
                    LockedSharks.Add(i);
                }
            }
            if (LockedSharks.Count > 0)
            {
                int value = UnityEngine.Random.Range(0, LockedSharks.Count);
                offeredSharkNum = LockedSharks[value];
                PlayerPrefs.SetInt("sharkDiscountFor24", offeredSharkNum);
            }
            CheckForLocks();
            SaveCurrentDatenTime();
        }

        // While SHARK2 is not fully unlocked, this shows the time until its stored unlock date.
        // Once hours, minutes and seconds are all zero or less, SHARK2 is unlocked and the lock
        // buttons are refreshed through the static instance.
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK2) != 0)
        {
            System.TimeSpan t = (System.DateTime)UnityEngine.JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.DayToUnlockShark) - PluginManager.Instance.CurrentDateTime;
            if (t.Hours + t.Days * 24 <= 0 && t.Minutes <= 0 && t.Seconds <= 0)
            {
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK2, 0);
                instance.LockUpdate();
                upgradeShareBtnClick = false;
            }
            else
            {
                // The hours include whole days. Example: 1 day, 3 hours, 5 minutes and 9 seconds
                // shows as 27:5:9, with no zero padding.
                shark_2UnlockTxt.text = (t.Hours + t.Days * 24) + ":" + t.Minutes + ":" + t.Seconds;
            }
        }

        // Once the daily bonus time has passed, showGoldenGate is set to true in PlayerPrefs, and
        // this repeats every frame while the time stays passed.
        System.TimeSpan u = (System.DateTime)UnityEngine.JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.TimeToDailyBonus) - PluginManager.Instance.CurrentDateTime;
        if (u.Hours + u.Days * 24 <= 0 && u.Minutes <= 0 && u.Seconds <= 0)
        {
            PlayerPrefs.SetString("showGoldenGate", "true");
        }
        else
        {
        }

    }
    //------------**********Camera & Screenshot Module*******------------
    public void camBtnClick()
    {
        // Finds the permission manager in the scene and forwards the AR button press to it.
        FindObjectOfType<PermissionAccessManager>().OnARButtonPress();
    }

    /// <summary>
    /// AR camera mode: hides the buttons and every shark except the current one, then slides the
    /// background and screenshot panel to x -1280. The camera turns on when the background tween
    /// completes.
    /// </summary>
    public void OpenARMode()
    {
        PhoneCamera.AR_Mode = true;
        sharkSel_Value = 3;
        AllButtons.gameObject.SetActive(false);
        camCloseBtn.gameObject.SetActive(true);
        canRotateShark = true;
        for (int i = 0; i < sharks.Length; i++)
        {
            sharks[i].SetActive(false);

        }
        sharks[currentsharkindex].SetActive(true);

        iTween.MoveTo(UIManager.instance.background_Upgrade, iTween.Hash("x", -1280, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true,
                      "oncomplete", "EnableCamera", "oncompletetarget", this.gameObject));
        iTween.MoveTo(UIManager.instance.screenShot_popup, iTween.Hash("x", -1280, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true));


    }
    /// <summary>
    /// Same as OpenARMode but with AR off; the tween completion calls EnableElements instead of
    /// EnableCamera.
    /// </summary>
    public void camBtnClickCam()
    {
        PhoneCamera.AR_Mode = false;
        sharkSel_Value = 3;
        AllButtons.gameObject.SetActive(false);
        camCloseBtn.gameObject.SetActive(true);
        canRotateShark = true;
        for (int i = 0; i < sharks.Length; i++)
        {
            sharks[i].SetActive(false);

        }
        sharks[currentsharkindex].SetActive(true);


        iTween.MoveTo(UIManager.instance.background_Upgrade, iTween.Hash("x", -1280, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true,
                  "oncomplete", "EnableElements", "oncompletetarget", this.gameObject));
        iTween.MoveTo(UIManager.instance.screenShot_popup, iTween.Hash("x", -1280, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true));

    }
    void EnableElements()
    {
        PhoneCamera.instance.EnableElements();
    }
    void EnableCamera()
    {
        PhoneCamera.instance.Enable();
    }
    void DisableCamera()
    {
        PhoneCamera.instance.Disable();
    }
    /// <summary>
    /// Leaves camera mode: resets every shark's rotation, shows all sharks and the buttons again,
    /// and slides the panels back to 0. The camera turns off once the background arrives.
    /// </summary>
    public void camCloseClick()
    {
        sharkSel_Value = 1;
        for (int i = 0; i < sharks.Length; i++)
        {
            sharks[i].transform.eulerAngles = Vector3.zero;
        }
        AllButtons.gameObject.SetActive(true);
        camCloseBtn.gameObject.SetActive(false);
        canRotateShark = false;
        for (int i = 0; i < sharks.Length; i++)
        {
            sharks[i].SetActive(true);

        }

        iTween.MoveTo(UIManager.instance.background_Upgrade, iTween.Hash("x", 0, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true,
                    "oncomplete", "DisableCamera", "oncompletetarget", this.gameObject));
        iTween.MoveTo(UIManager.instance.screenShot_popup, iTween.Hash("x", 0, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true));


    }

    /// <summary>
    /// The gold and diamond shop handlers set the tab the shop opens on before showing it.
    /// </summary>
    public void onGoldBtnClick()
    {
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
    public void onStoreBtnClick()
    {
        UIManager.instance.ShowPage(PageType.Store, ShowType.Alone);
        smallSound.playButtonSound();
    }

    #region Button_Events

    /// <summary>
    /// Saves the index as lastUsedShark so the next OnEnable returns to it, publishes the shark as
    /// SharkSelection.SelectedShark, and switches to the single shark upgrade page with the camera
    /// off.
    /// </summary>
    public void OnSelectFishClick()
    {
        PlayerPrefs.SetInt("lastUsedShark", currentsharkindex);
        smallSound.playButtonSound();
        currentshark.sharkindex = currentsharkindex;
        SharkSelection.SelectedShark = currentshark;
        iTween.MoveTo(UIManager.instance.background_Upgrade, iTween.Hash("x", -1280, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true));
        iTween.MoveTo(UIManager.instance.screenShot_popup, iTween.Hash("x", -1280, "easetype", iTween.EaseType.linear, "time", 0.6f, "islocal", true));
        UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.SingleSharkUpgrade, ShowType.Alone);
        DisableCamera();

    }
    #endregion

    /// <summary>
    /// Disables the previous button at the first shark and the next button at the last. With a
    /// single shark only previous is disabled, because the first check wins.
    /// </summary>
    void CheckfrBtns()
    {
        if (currentsharkindex <= 0)
        {
            nxtbtn.GetComponent<Button>().interactable = true;
            prevbtn.GetComponent<Button>().interactable = false;
        }
        else if (currentsharkindex >= (sharks.Length - 1))
        {
            nxtbtn.GetComponent<Button>().interactable = false;
            prevbtn.GetComponent<Button>().interactable = true;
        }
        else
        {
            nxtbtn.GetComponent<Button>().interactable = true;
            prevbtn.GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// Sets the volume from the saved value; Unity's GetFloat returns 0 when no value was saved.
    /// Start runs after the first OnEnable, so instance is only set from this point on.
    /// </summary>
    void Start()
    {
        AudioListener.volume = PlayerPrefs.GetFloat("gameVolume");
        instance = this;
        sharkUnlockedBlasts.gameObject.SetActive(false);
        handSymbol.showHelpHand = true;
    }

    /// <summary>
    /// Only the value 4 has an effect; any other number does nothing.
    /// </summary>
    public void UnlockTheShark(int SharkNum)
    {
        if (SharkNum == 4)
        {
            GameDataHandler.Instance.UnlockShark(SharkType.SHARK4, 0);
        }
    }

    /// <summary>
    /// Runs each time the screen is shown. It counts the visit, makes sure SHARK1 is unlocked,
    /// refreshes the discount and coins, captures the first shark's position, subscribes
    /// updatecoins and restores the last used shark. ActivateSharkSel fills in stats and locks half
    /// a second later.
    /// </summary>
    void OnEnable()
    {
        UpgradeIAP_popupCount++;
        LockedSharks.Clear();
        sharkSel_Value = 1;
        camCloseBtn.gameObject.SetActive(false);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK1, 0);
        checkAllSharksStatus();
        updatecoins();
        sharkmainpos = sharks[0].transform.position;
        Invoke("ActivateSharkSel", 0.5f);
        GameDataHandler.Instance.coinsupdated += updatecoins;
        currentsharkindex = PlayerPrefs.GetInt("lastUsedShark");
        // Help tour: the buttons are hidden and the carousel goes to 0, then slides to -6154 over
        // 8 seconds after a 1-second delay, then back to 0 over 5 seconds after a 10-second delay.
        // ahowBtns restores the buttons at the end, and the flag is cleared so the tour plays
        // once.
        if (Player.iAmInHelpGame)
        {
            AllButtons.gameObject.SetActive(false);
            iTween.MoveTo(sharkSelParent, iTween.Hash("x", 0,
                            "easetype", iTween.EaseType.linear, "time", 0.6f, "delay", 0, "islocal", true));

            iTween.MoveTo(sharkSelParent, iTween.Hash("x", -6154,
                            "easetype", iTween.EaseType.linear, "time", 8f, "delay", 1, "islocal", true));

            iTween.MoveTo(sharkSelParent, iTween.Hash("x", 0,
                            "easetype", iTween.EaseType.linear, "time", 5f, "delay", 10, "islocal", true,
                            "oncomplete", "ahowBtns", "oncompletetarget", this.gameObject));
            Player.iAmInHelpGame = false;

        }
        else
        {
            Player.iAmInHelpGame = false;
            AllButtons.gameObject.SetActive(true);
            if (currentsharkindex == 0)
            {
                sharkPos(0);
            }
            else
            {
                sharkPos(PlayerPrefs.GetInt("lastUsedShark"));
                if (currentsharkindex == 6)
                {
                    showAntDesc(true);
                }
                else { showAntDesc(false); }
            }
            // A count of 3, 6, 9 and so on schedules the promo 1.2 seconds later.
            if (UpgradeIAP_popupCount % 3 == 0)
            {
                Invoke("showIAPpromoPopup", 1.2f);
            }
        }
        PluginManager.Instance.SetProductText(PluginManager.ProductId.UnlockSecondShark, SecondSharkPriceTxt, PluginManager.InAppPriceType.Subscription);
    }

    /// <summary>
    /// Shows the buy-all page only when the stored popup number is in the server's discount list
    /// and at least one shark still has a non-zero lock value.
    /// </summary>
    void showBuyAllSharks()
    {

        if (ServerDataHandler.Instance.BaseData.GameDiscount.unlockallsharks.Contains(PlayerPrefs.GetInt("showSharksDiscountPopup")))
        {
            if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK1) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK2) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK3) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK4) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK5) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK6) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK7) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK8) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK9) == 0 &&
                   GameDataHandler.Instance.GetSharkLock(SharkType.SHARK10) == 0)
            {
            }
            else
                UIManager.instance.ShowPage(PageType.BuyAllSharks, ShowType.Alone);
        }
        else
        {
        }

    }
    /// <summary>
    /// Shows the upgrade promo placement if the ads handler exists.
    /// </summary>
    void showIAPpromoPopup()
    {
        if (UnityAdsHandler_CaltaVo.Instance)
        {
            UnityAdsHandler_CaltaVo.Instance.ShowPromo(PromoPlacement.Upgrade);
        }
    }
    /// <summary>
    /// Called when the help tour's last tween completes. It also shows the rating popup when both
    /// the local and server placements are Tutorial, rating is enabled, and the player has not
    /// rated yet.
    /// </summary>
    void ahowBtns()
    {
        AllButtons.gameObject.SetActive(true);
        if (Menu.ratePopUpPlacement == RatePopUpPlacement.Tutorial)
        {
            if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null &&
                 ServerDataHandler.Instance.BaseData.RatePopUp.ratePopUpPlacement == RatePopUpPlacement.Tutorial)
            {
                if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null &&
                                                !GameDataHandler.Instance.GameData.isRated &&
                                                ServerDataHandler.Instance.BaseData.RatePopUp.isEnabled)


                {
                    SharkSelection.instance.StarsRatePopUp.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Subscribed to coinsupdated in OnEnable and removed in OnDisable, so the labels follow
    /// balance changes only while the screen is active.
    /// </summary>
    void updatecoins()
    {
        goldavl.text = GameDataHandler.Instance.GetGold().ToString();
        diamavail.text = GameDataHandler.Instance.GetDiamond().ToString();
    }

    void OnDisable()
    {

        GameDataHandler.Instance.coinsupdated -= updatecoins;
    }

    /// <summary>
    /// Rebuilds LockedSharks. A discount shark is drawn only while the PlayerPrefs key is missing,
    /// and in that case the timestamp is saved even if no shark could be drawn.
    /// </summary>
    public void checkAllSharksStatus()
    {
        LockedSharks.Clear();
        for (int i = 2; i < 10; i++)
        {
            if (GameDataHandler.Instance.GetSharkLock(i) >= 2)
            {
                LockedSharks.Add(i);
            }
        }
        if (!PlayerPrefs.HasKey("sharkDiscountFor24"))
        {
            int value = UnityEngine.Random.Range(0, LockedSharks.Count);
            if (LockedSharks.Count > 0)
            {
                offeredSharkNum = LockedSharks[value];
                PlayerPrefs.SetInt("sharkDiscountFor24", offeredSharkNum);
            }
            SaveCurrentDatenTime();
        }
    }

    /// <summary>
    /// Starts the unlock-all purchase and records the click for analytics.
    /// </summary>
    public void UnlockAllSharks_Btn()
    {
        PluginManager.Instance.PurchaseProduct(PluginManager.ProductId.UnlockAllSharks, PluginManager.InAppPriceType.Normal_Subscription);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Unlock all Sharks Button Clicked_Shark Upgrade Page");
    }
    /// <summary>
    /// Sets every shark's lock value to 0 and reports the achievements for SHARK2 through SHARK10.
    /// </summary>
    public void UnlockAllSharks()
    {
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK1, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK2, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK3, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK4, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK5, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK6, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK7, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK8, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK9, 0);
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK10, 0);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK2", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK3", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK4", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK5", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK6", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK7", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK8", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK9", 100f);
        GooglePlayGamesHandler.Instance.ReportProgress("ACHIEVEMENT_ID_SHARK10", 100f);
    }




    /// <summary>
    /// Unlocks each listed head, hand and tail decoration with value 0.
    /// </summary>
    void UnlockAllProps()
    {
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 0);
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.HeadPhones, 0);
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 0);
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.LeafCrown, 0);
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.PirateHat, 0);
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.TribleCrown, 0);
        GameDataHandler.Instance.UnlockHeadProp(HeadDecors.WitchHat, 0);

        GameDataHandler.Instance.UnlockHandProp(HandDecors.AquaWeapon, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.Axe, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.BaseBallStick, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.Digger, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.MagicStick, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.RugbiBall, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.SkateBoard, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.Spoon, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.Sward, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.TapeRecorder, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.ThorHammer, 0);
        GameDataHandler.Instance.UnlockHandProp(HandDecors.WoodWeapon, 0);

        GameDataHandler.Instance.UnlockTailProp(TailDecors.Belt, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.Boost, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.Fan, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.Joker, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.Ornament, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.Ring, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.Shield, 0);
        GameDataHandler.Instance.UnlockTailProp(TailDecors.SwardBelt, 0);
    }


    /// <summary>
    /// Delayed step of OnEnable. It reads lastUsedShark again, shows the model and props, and
    /// resets the shark's values when both survival time and speed are 0. It then publishes the
    /// shark as SelectedShark and refreshes the buttons, locks and stats.
    /// </summary>
    void ActivateSharkSel()
    {
        currentsharkindex = PlayerPrefs.GetInt("lastUsedShark");
        ShowShark(currentsharkindex);
        currentshark = ss.GetShark(currentsharkindex);
        if (currentshark.FinalSurvivalTime == 0 && currentshark.FinalSharkSpeed == 0)
        {
            currentshark.ResetValues();
        }
        SharkSelection.SelectedShark = currentshark;
        // All props are hidden before the assigned ones are shown, so none left over from an
        // earlier state remain visible.
        sharks[currentsharkindex].GetComponent<PlayerProps>().HideAllProps();

        for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[currentsharkindex]._assignedprops.Count; i++)
        {
            sharks[currentsharkindex].GetComponent<PlayerProps>().ShowPlayerProps(
                GameDataHandler.Instance.GameData.allsharkdata[currentsharkindex]._assignedprops[i]);

        }

        CheckfrBtns();
        CheckForLocks();
        UpdateDetails();
    }
    /// <summary>
    /// Public entry point that Update uses through instance to redraw the lock buttons.
    /// </summary>
    public void LockUpdate()
    {
        CheckForLocks();
    }

    public void OnBackClick()
    {
        smallSound.playButtonSound();
        SceneLoader.sceneloader.LoadNextScene("Menu");
    }

    /// <summary>
    /// PlayerPrefs keys: the discount start time, stored as DateTime binary text, and a count of
    /// how many times it has been saved.
    /// </summary>
    const string PlayerPrefsSharkOffer = "LastOpendDiscountTime";
    const string PlayerPrefsSharkClaim = "SharkDiscountClaim";
    static long lastopendtime;
    /// <summary>
    /// Length of the discount window in seconds: 86400, which is 24 hours.
    /// </summary>
    int discountSecoundsTime = 24 * 60 * 60;

    /// <summary>
    /// Stores the current local time as the discount start and increments the save counter,
    /// starting it at 1.
    /// </summary>
    public static void SaveCurrentDatenTime()
    {
        PlayerPrefs.SetString(PlayerPrefsSharkOffer, System.DateTime.Now.ToBinary().ToString());
        if (!PlayerPrefs.HasKey(PlayerPrefsSharkClaim))
        {
            PlayerPrefs.SetInt(PlayerPrefsSharkClaim, 1);
        }
        else
        {
            int a = PlayerPrefs.GetInt(PlayerPrefsSharkClaim, 1);
            PlayerPrefs.SetInt(PlayerPrefsSharkClaim, a + 1);
        }
    }

    /// <summary>
    /// Returns the time since the stored discount start. If no start is stored, it first saves now
    /// minus 24 hours, so the first run reads about 24 hours elapsed. Update's countdown then
    /// truncates to zero or less, which triggers the first draw.
    /// </summary>
    public static TimeSpan GetLastSavedTimeDiff()
    {
        if (!PlayerPrefs.HasKey(PlayerPrefsSharkOffer))
        {
            TimeSpan newTime = new TimeSpan(0, 24, 0, 0);
            PlayerPrefs.SetString(PlayerPrefsSharkOffer, System.DateTime.Now.Subtract(newTime).ToBinary().ToString());
        }
        if (!PlayerPrefs.HasKey(PlayerPrefsSharkClaim))
        {
            PlayerPrefs.SetInt(PlayerPrefsSharkClaim, 1);
        }
        lastopendtime = System.Convert.ToInt64(PlayerPrefs.GetString(PlayerPrefsSharkOffer,
                               System.DateTime.Now.ToBinary().ToString()));
        System.DateTime oldTime = System.DateTime.FromBinary(lastopendtime);
        System.DateTime newTime1 = System.DateTime.Now;
        TimeSpan difference = newTime1.Subtract(oldTime);
        return difference;
    }


}
