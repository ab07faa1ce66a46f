/*
 * Turns store purchases, subscription renewals, rewarded-video completions, a share result and
 * promo codes into in-game grants. Each grant goes through GameDataHandler's currency and unlock
 * calls and is usually announced with a PluginManager toast. RestorePurchases maps a product index
 * to its reward. Indexes 23–25 record a subscription and its expiry in GameData, then pay a daily
 * gold-and-diamond benefit when the stored last-benefit day differs from today; monthly and yearly
 * plans also set ad-free status. The offline path checks the stored expiry against PluginManager's
 * clock, then either keeps paying that daily benefit or clears ad-free status. State is shared
 * through GameDataHandler.Instance.GameData, where the date fields hold JsonUtility-serialized
 * JsonDateTime strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class BridgeManager_Caltavo : MonoBehaviour
{

    /// <summary>
    /// Set by Awake to the most recently awakened component; other scripts reach the bridge only
    /// through it, so calls made before any Awake run find null.
    /// </summary>
    public static BridgeManager_Caltavo Instance;

    /// <summary>
    /// Plan codes stored in GameData.SubscriptionType; OnSubscriptionExpire and the offline path
    /// switch on them, so the three values must stay distinct.
    /// </summary>
    public const int Weekly = 1;
    public const int Monthly = 2;
    public const int Yearly = 3;

    /// <summary>
    /// Maps each subscription product ID string to its plan code above.
    /// </summary>
    static Dictionary<string, int> subscriptionSKUMap = new Dictionary<string, int>()
    {
        { "contest_subscription_weekly", Weekly },
        { "contest_subscription_monthly", Monthly },
        { "contest_subscription_yearly",  Yearly }
    };

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Grants what the store product at position index pays for. Index must follow the order of
    /// InappPurchaseHandler's InAppProducts list, because the subscription branch looks up that
    /// list with the same number. An index with no case grants nothing and shows no toast.
    /// </summary>
    public void RestorePurchases(int index)
    {
        switch (index)
        {
            // Indexes 0–5 and 13 add coins, 6–11 add diamonds and 12 adds both; each of these
            // shows a toast.
            case 0:
                GameDataHandler.Instance.AddGold(5000);
                PluginManager.Instance.ShowToast("" + 5000 + " Coins added Sucessfully");
                break;
            case 1:
                GameDataHandler.Instance.AddGold(12000);
                PluginManager.Instance.ShowToast("" + 12000 + " Coins added Sucessfully");
                break;
            case 2:
                GameDataHandler.Instance.AddGold(35000);
                PluginManager.Instance.ShowToast("" + 35000 + " Coins added Sucessfully");
                break;
            case 3:
                GameDataHandler.Instance.AddGold(75000);
                PluginManager.Instance.ShowToast("" + 75000 + " Coins added Sucessfully");
                break;
            case 4:
                GameDataHandler.Instance.AddGold(175000);
                PluginManager.Instance.ShowToast("" + 175000 + " Coins added Sucessfully");
                break;
            case 5:
                GameDataHandler.Instance.AddGold(375000);
                PluginManager.Instance.ShowToast("" + 375000 + " Coins added Sucessfully");
                break;
            case 6:
                GameDataHandler.Instance.AddDiamonds(50);
                PluginManager.Instance.ShowToast("50 Diamond Added Successfully");
                break;
            case 7:
                GameDataHandler.Instance.AddDiamonds(120);
                PluginManager.Instance.ShowToast("120 Diamond Added Successfully");
                break;
            case 8:
                GameDataHandler.Instance.AddDiamonds(350);
                PluginManager.Instance.ShowToast("350 Diamond Added Successfully");
                break;
            case 9:
                GameDataHandler.Instance.AddDiamonds(750);
                PluginManager.Instance.ShowToast("750 Diamond Added Successfully");
                break;
            case 10:
                GameDataHandler.Instance.AddDiamonds(1750);
                PluginManager.Instance.ShowToast("1750 Diamond Added Successfully");
                break;
            case 11:
                GameDataHandler.Instance.AddDiamonds(3750);
                PluginManager.Instance.ShowToast("3750 Diamond Added Successfully");
                break;
            case 12:
                GameDataHandler.Instance.AddGold(350000);
                GameDataHandler.Instance.AddDiamonds(3500);
                PluginManager.Instance.ShowToast("Gold and Diamonds Added Successfully");
                break;
            case 13:
                GameDataHandler.Instance.AddGold(200000);
                PluginManager.Instance.ShowToast("" + 200000 + " Coins added Sucessfully");
                break;

            // Indexes 14–28 unlock sharks, props, worlds or ad-free status instead of giving
            // currency; the prop unlocks show no toast.
            case 14:
                GameDataHandler.Instance.UnlockAllSharks();
                if (PluginManager.Instance)
                    PluginManager.Instance.GameRelatedToast("All Sharks Unlocked Successfully");
                break;
            case 15:
                GameDataHandler.Instance.UnlockHandProp(HandDecors.Digger, 0);
                break;
            case 16:
                GameDataHandler.Instance.UnlockHandProp(HandDecors.Axe, 0);
                break;
            case 17:
                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.LeafCrown, 0);
                break;
            case 18:
                GameDataHandler.Instance.UnlockHandProp(HandDecors.Sward, 0);
                // When the upgrade screen is loaded, its current date and time is saved right
                // after the Sward unlock.
                if(SingleSharkUpgrade.ins != null)
                    SingleSharkUpgrade.ins.SaveCurrentDatenTime_New();


                break;
            case 19:
                GameDataHandler.Instance.UnlockTailProp(TailDecors.Belt, 0);
                break;
            case 20:
                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ring, 0);
                break;
            case 21:
                //noadds
                GameDataHandler.Instance.GameData.NoadsPurchased = true;
                break;
            case 22:
                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.HeadPhones, 0);
                break;
            // All three subscription products set the same flag and hide the menu's subscription
            // button, so Menu.Instance must exist here. The plan type itself is recorded only
            // inside the benefit switch below.
            case 23:
            case 24:
            case 25:
                GameDataHandler.Instance.GameData.IsSubscription50Purchased = true;
                Menu.Instance.subscriptionBtn.gameObject.SetActive(false);
                if (InappPurchaseHandler.Instance)
                {
                    // The expiry comes from the subscription entry keyed by this index's product
                    // ID. It is cast to JsonDateTime so JsonUtility can serialize it. With no
                    // subscriptions loaded, the previously stored expiry is kept.
                    if(InappPurchaseHandler.Instance.subscriptions.Count > 0)
                     GameDataHandler.Instance.GameData.SubScriptionExpiryDate = JsonUtility.ToJson((GameData.JsonDateTime)InappPurchaseHandler.Instance.subscriptions[InappPurchaseHandler.Instance.InAppProducts[index]].getExpireDate());
                }
                // Benefits are paid when none was ever given (empty string) or when the stored
                // date's day-of-month differs from today's; only the Day component is compared.
                // When today's benefit was already given, the plan type is not updated either.
                if ((GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty) || !GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty) && (JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Day != PluginManager.Instance.CurrentDateTime.Day))
                {
                    switch (index)
                    {
                        case 23:
                            GameDataHandler.Instance.GameData.SubscriptionType = BridgeManager_Caltavo.Weekly; WeekleyBenfit();
                            break;
                        case 24:
                            GameDataHandler.Instance.GameData.SubscriptionType = BridgeManager_Caltavo.Monthly; MonthlyBenfit();
                            break;
                        case 25:
                            GameDataHandler.Instance.GameData.SubscriptionType = BridgeManager_Caltavo.Yearly; YearlyBenfit();
                            break;
                    }
                }
                break;
            // In the LevelSelection scene, that screen's own unlock method runs; in any other
            // scene, GameDataHandler unlocks the themes directly.
            case 26:
                if (SceneManager.GetActiveScene().name == "LevelSelection")
                    SelectLevel.mee.UnlockAllThemes();
                else
                    GameDataHandler.Instance.UnlockAllThemes();
                if (PluginManager.Instance)
                    PluginManager.Instance.GameRelatedToast("All Worlds Unlocked Successfully");
                break;
            case 27:
                GameDataHandler.Instance.UnlockSecondShark();
                if (PluginManager.Instance)
                    PluginManager.Instance.GameRelatedToast("Shark Unlocked Successfully");
                break;
            // Same scene-based routing as index 26, for a single theme and without a toast.
            case 28:
                if (SceneManager.GetActiveScene().name == "LevelSelection")
                    SelectLevel.mee.UnlockAntarticaTheme();
                else
                    GameDataHandler.Instance.UnlockAntarticaTheme();
                break;
        }
    }



    /// <summary>
    /// Weekly expiry changes nothing, while monthly and yearly expiry may clear ad-free status.
    /// Neither the subscription flag nor the stored plan type is reset here.
    /// </summary>
    public void OnSubscriptionExpire()
    {
        switch (GameDataHandler.Instance.GameData.SubscriptionType)
        {
            case Weekly:
                break;
            case Monthly:
                RemoveAdsFree();
                break;
            case Yearly:
                RemoveAdsFree();
                break;
        }
    }

    void GiveDiamond(int diamonds)
    {
        GameDataHandler.Instance.AddDiamonds(diamonds);
    }

    void GiveGold(int gold)
    {
        GameDataHandler.Instance.AddGold(gold);
    }

    void RemoveAdsFree()
    {
        // Ad-free status is kept when the no-ads product (21) still has a receipt, so a bought
        // no-ads survives subscription expiry.
        if (InappPurchaseHandler.Instance
            && !InappPurchaseHandler.Instance.products[InappPurchaseHandler.Instance.InAppProducts[21]].hasReceipt)
        {

            // Reached only when the store handler exists and the no-ads product has no receipt;
            // without a handler, ad-free status stays as it is.
            GameDataHandler.Instance.GameData.NoadsPurchased = false;
        }
    }

    #region OfflineSubscriptionRegain

    /// <summary>
    /// Runs only when the internet is unavailable and a subscription was bought. If the stored
    /// expiry is later than the current time, the daily benefit is paid when the last-benefit day
    /// differs from today. Otherwise OnSubscriptionExpire runs. The one-time plan benefits (ad-free
    /// status, shark) are not applied again on this path.
    /// </summary>
    public void Give_OfflineSubscriptionBenifit()
    {
        if (!PluginManager.Instance.isInternetAvailable &&
            GameDataHandler.Instance.GameData.IsSubscription50Purchased)
        {
            switch (GameDataHandler.Instance.GameData.SubscriptionType)
            {
                case Weekly:
                    // A positive CompareTo result means the stored expiry is still in the future;
                    // an expiry equal to or earlier than now counts as expired.
                    if ((JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.SubScriptionExpiryDate)).CompareTo(PluginManager.Instance.CurrentDateTime) > 0)
                    {
                        // Precondition: lastBenfitGivenDate must already hold a serialized date
                        // here. The daily benefit paid from RestorePurchases writes that date.
                        if ((JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Day != PluginManager.Instance.CurrentDateTime.Day)
                        {
                            Weekley_Subscription_DailyBenifit();
                        }
                    }
                    else
                        OnSubscriptionExpire();

                    break;
                case Monthly:
                    if ((JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.SubScriptionExpiryDate)).CompareTo(PluginManager.Instance.CurrentDateTime) > 0)
                    {
                        if ((JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Day != PluginManager.Instance.CurrentDateTime.Day)
                        {
                            Monthly_Subscription_DailyBenifit();
                        }
                    }
                    else
                        OnSubscriptionExpire();

                    break;
                case Yearly:
                    if ((JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.SubScriptionExpiryDate)).CompareTo(PluginManager.Instance.CurrentDateTime) > 0)
                    {
                        if ((JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Day != PluginManager.Instance.CurrentDateTime.Day)
                        {
                            Yearly_Subscription_DailyBenifit();
                        }
                    }
                    else
                        OnSubscriptionExpire();
                    break;
            }
        }
    }

    #endregion


    #region Subscriptions

    #region Weekly

    /// <summary>
    /// Runs when a weekly subscription is restored: pays the daily benefit first, which stamps
    /// today's date, then the plan's extra benefit.
    /// </summary>
    public void WeekleyBenfit()
    {
        Weekley_Subscription_DailyBenifit();
        Weekley_Subscription_Benfit();
    }

    /// <summary>
    /// Pays 50 gold and 2 diamonds for each whole day since the last benefit, then stamps the
    /// current time. Example: a last benefit three days and a few hours ago gives counter 3, so 150
    /// gold and 6 diamonds. An empty date gives counter 1, so 50 gold and 2 diamonds. A call within
    /// 24 hours of the last one gives counter 0 and adds nothing, though the toast still shows.
    /// </summary>
    public void Weekley_Subscription_DailyBenifit()
    {
        int counter = 0;
        if (!GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty))
        {
            DateTime previoseDate = JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate);
            // TimeSpan.Days counts whole days only and drops any partial day.
            counter = (PluginManager.Instance.CurrentDateTime - previoseDate).Days;
        }
        else
            counter = 1;
        // The stamp is written before the grants. The Day checks in RestorePurchases and the
        // offline path read this value.
        GameDataHandler.Instance.GameData.lastBenfitGivenDate = JsonUtility.ToJson((GameData.JsonDateTime)PluginManager.Instance.CurrentDateTime);
        PluginManager.Instance.ShowToast("Subcription Benfit Given Successfully");
        GiveGold(50 * counter);
        GiveDiamond(2 * counter);
        // The reminder notification is scheduled only when the notification handler exists.
        if (LocalNotificationHandler_CaltaVo.Instance)
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Hey!! Collect your subscription rewards for the day ...");
    }

    public void Weekley_Subscription_Benfit()
    {
        // The weekly pack's gold and diamonds come with the daily benefit; unlike the monthly and
        // yearly packs it removes no ads and unlocks no shark (see OnSubscriptionExpire).
    }

    #endregion Weekly

    #region Monthly

    /// <summary>
    /// Same order as the weekly plan: the daily benefit first, then ad-free status.
    /// </summary>
    public void MonthlyBenfit()
    {
        Monthly_Subscription_DailyBenifit();
        Monthly_Subscription_Benfit();
    }


    /// <summary>
    /// Works like the weekly daily benefit: 50 gold and 2 diamonds per whole day elapsed, or one
    /// day's worth when no date is stored.
    /// </summary>
    public void Monthly_Subscription_DailyBenifit()
    {
        int counter = 0;
        if (!GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty))
        {
            DateTime previoseDate = JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate);
            counter = (PluginManager.Instance.CurrentDateTime - previoseDate).Days;
        }
        else
            counter = 1;
        GameDataHandler.Instance.GameData.lastBenfitGivenDate = JsonUtility.ToJson((GameData.JsonDateTime)PluginManager.Instance.CurrentDateTime);
        PluginManager.Instance.ShowToast("Subcription Benfit Given Successfully");
        GiveGold(50 * counter);
        GiveDiamond(2 * counter);
        if (LocalNotificationHandler_CaltaVo.Instance)
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Hey!! Collect your subscription rewards for the day ...");
    }

    /// <summary>
    /// Ad-free status lasts until OnSubscriptionExpire calls RemoveAdsFree.
    /// </summary>
    public void Monthly_Subscription_Benfit()
    {
        GameDataHandler.Instance.GameData.NoadsPurchased = true;
    }

    #endregion Monthly

    #region Yearly

    /// <summary>
    /// Pays the daily benefit first, then sets ad-free status and unlocks a shark.
    /// </summary>
    public void YearlyBenfit()
    {
        Yearly_Subscription_DailyBenifit();
        Yearly_Subscription_Benfit();
    }

    /// <summary>
    /// Works like the weekly daily benefit: 50 gold and 2 diamonds per whole day elapsed, or one
    /// day's worth when no date is stored.
    /// </summary>
    public void Yearly_Subscription_DailyBenifit()
    {
        int counter = 0;
        if (!GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty))
        {
            DateTime previoseDate = JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate);
            counter = (PluginManager.Instance.CurrentDateTime - previoseDate).Days;
        }
        else
            counter = 1;
        GameDataHandler.Instance.GameData.lastBenfitGivenDate = JsonUtility.ToJson((GameData.JsonDateTime)PluginManager.Instance.CurrentDateTime);
        PluginManager.Instance.ShowToast("Subcription Benfit Given Successfully");
        GiveGold(50 * counter);
        GiveDiamond(2 * counter);
        if (LocalNotificationHandler_CaltaVo.Instance)
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Hey!! Collect your subscription rewards for the day ...");
    }

    /// <summary>
    /// Sets ad-free status like the monthly plan; the SHARK6 unlock is the yearly extra and is not
    /// undone by OnSubscriptionExpire.
    /// </summary>
    public void Yearly_Subscription_Benfit()
    {
        GameDataHandler.Instance.GameData.NoadsPurchased = true;
        GameDataHandler.Instance.UnlockShark(SharkType.SHARK6, 0);
    }

    #endregion Yearly

    #endregion Subscriptions


    /// <summary>
    /// Finishes a rewarded video: resumes a paused game, then grants whatever
    /// PluginManager.RewardPlacement names. Screen-specific cases call that screen's singleton
    /// directly, so the matching screen must be loaded.
    /// </summary>
    public void MainThreadOnRewardedFinished()
    {
        // A time scale of 0 is set back to 1 so the game runs again after the video; any other
        // scale is left unchanged.
        if (Time.timeScale == 0)
            Time.timeScale = 1;
        switch (PluginManager.Instance.RewardPlacement)
        {
            case RewardType_CaltaVo.Coins:
                GameDataHandler.Instance.AddGold(200);
                if (PluginManager.Instance)
                    PluginManager.Instance.GameRelatedToast("200 Coins added Sucessfully");
                if (FreeVideo.instance != null)
                    FreeVideo.instance.ChangeStatus();
                break;
            case RewardType_CaltaVo.Diamonds:
                GameDataHandler.Instance.AddDiamonds(1);
                if (PluginManager.Instance)
                    PluginManager.Instance.GameRelatedToast("1 Diamond Added Successfully");
                if (FreeVideo.instance != null)
                    FreeVideo.instance.ChangeStatus();
                break;
            // Unlock rewards grant nothing in this method.
            case RewardType_CaltaVo.Unlock:
                break;
            case RewardType_CaltaVo.WatchToResume:
                LifeEndPopup.instance.ResumeLife();
                break;
            case RewardType_CaltaVo.DailyBonusDoubeReward:
                DailBonusRewardClaim.instance.DoubleRewardSuccess();
                break;
            case RewardType_CaltaVo.LCDoubleReward:
                LevelCompletePage.instance.doubleCoins();
                break;
            case RewardType_CaltaVo.IngameReward:
                GameManagers.Instance.IngameRewardSuccess();
                break;
        }
    }

    /// <summary>
    /// For UNLOCKSHARK, unlocks SHARK2, refreshes the shark selection's lock state and clears its
    /// share-click flag, so UpgradeSharkSelection.instance must exist. SHAREPOPUP does nothing.
    /// </summary>
    public void OnFacebookShare(FacebookHandler_CaltaVo.SignIn signIn)
    {
        switch (signIn)
        {
            case FacebookHandler_CaltaVo.SignIn.UNLOCKSHARK:
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK2, 0);
                UpgradeSharkSelection.instance.LockUpdate();
                UpgradeSharkSelection.upgradeShareBtnClick = false;
                break;
            case FacebookHandler_CaltaVo.SignIn.SHAREPOPUP:
                break;
        }
    }


	public void OnSignInEvent(bool isSignIn)
	{
	}

	/// <summary>
	/// Parses strings of the form day-month-year#hour:minute:second, passing the parts to the
	/// DateTime constructor in the order year, month, day. A string without '#' or with too few
	/// parts throws an index exception, and a non-numeric part makes int.Parse throw.
	/// </summary>
	public static DateTime StringToDateTime(string dateType)
	{
		// Split date and time
		string[] dateTime = dateType.Split('#');
		// Split date
		string[] date = dateTime[0].Split('-');
		// Split time
		string[] time = dateTime[1].Split(':');
		DateTime date1 = new DateTime(int.Parse(date[2]),int.Parse(date[1]),int.Parse(date[0]),int.Parse(time[0]),int.Parse(time[1]),int.Parse(time[2]));
		return date1;
	}

    /// <summary>
    /// Applies the promo reward named by data only when expirityDate, parsed by StringToDateTime,
    /// is still ahead of PluginManager's current time and the code was not used before on this
    /// device. An expired or reused code only shows a toast and returns.
    /// </summary>
    public void OnPromoCallBack(string promocode, string data, string expirityDate)
    {
        // Seconds left until expiry; zero or a negative value means the code has expired.
        double time = BridgeManager_Caltavo.StringToDateTime(expirityDate).Subtract(PluginManager.Instance.CurrentDateTime).TotalSeconds;

        if (time <= 0)
        {
            PluginManager.Instance.ShowToast("promo code got expired");
            return;
        }
        else
        {
            // Used codes are stored lowercased in one PlayerPrefs string, each preceded by '_'.
            // The code appends '_' to the stored string and searches for '_code_', which matches
            // whole codes only. Example: with '_x_xy' stored, the search string is '_x_xy_', where
            // '_x_' and '_xy_' are found but '_y_' is not. Codes therefore match regardless of
            // case.
            if (!(PlayerPrefs.GetString("PromoSuccessCodes", string.Empty) + "_").Contains("_" + promocode.ToLower() + "_"))
            {
                // The code is recorded before the reward switch, so a data value that matches no
                // case still uses up the code.
                PlayerPrefs.SetString("PromoSuccessCodes", PlayerPrefs.GetString("PromoSuccessCodes") + "_" + promocode.ToLower());
                print("PromoCode Applied...........");
            }
            else
            {
                PluginManager.Instance.ShowToast("Promo code is already Used");
                return;
            }
        }

        // Coins and Diamonds each add 500; every other listed value unlocks one shark, world or
        // prop.
        switch (data)
        {
            case "Coins":
                GameDataHandler.Instance.AddGold(500);
                PluginManager.Instance.ShowToast("Coins added Sucessfully");
                break;
            case "Diamonds":
                GameDataHandler.Instance.AddDiamonds(500);
                PluginManager.Instance.ShowToast("Diamonds added Sucessfully");
                break;
            case "Shark2":
                GameDataHandler.Instance.UnlockShark(SharkType.SHARK2, 0);
                PluginManager.Instance.ShowToast("Great White Double Head Unlocked");
                break;
		case "Shark3":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK3, 0);
                PluginManager.Instance.ShowToast("Hammer Head Unlocked Sucessfully");
				break;
		case "Shark4":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK4, 0);
                PluginManager.Instance.ShowToast("Double Hammer Head Unlocked");
				break;
		case "Shark5":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK5, 0);
                PluginManager.Instance.ShowToast("Gobline Shark Unlocked Sucessfully");
				break;
		case "Shark6":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK6, 0);
                PluginManager.Instance.ShowToast("Zombie Shark Unlocked Sucessfully");
				break;
			case "Shark7":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK7, 0);
                PluginManager.Instance.ShowToast("Terminator Shark Unlocked Sucessfully");
				break;
		case "Shark8":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK8, 0);
                PluginManager.Instance.ShowToast("Megalodon Double Head Unlocked");
				break;
		case "Shark9":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK9, 0);
                PluginManager.Instance.ShowToast("Tylosaurus Unlocked Sucessfully");
				break;
		case "Shark10":
				GameDataHandler.Instance.UnlockShark (SharkType.SHARK10, 0);
                PluginManager.Instance.ShowToast("Dino Shark Unlocked Sucessfully");
				break;
		// World unlocks are written straight to PlayerPrefs rather than through GameDataHandler.
		case "World2":
				PlayerPrefs.SetString ("Theme2_Unlocked", "true");
                PluginManager.Instance.ShowToast("Antartica Ocean Unlocked");
				break;
		case "World3":
				PlayerPrefs.SetString ("Theme3_Unlocked", "true");
                PluginManager.Instance.ShowToast("Bandra Worli - Sea Unlocked");
				break;
		case "World4":
				PlayerPrefs.SetString ("Theme4_Unlocked", "true");
                PluginManager.Instance.ShowToast("World4 Unlocked");
				break;
		case "World5":
				PlayerPrefs.SetString ("Theme5_Unlocked", "true");
                PluginManager.Instance.ShowToast("World5 Unlocked");
				break;
		case "Props1":
				GameDataHandler.Instance.UnlockHeadProp (HeadDecors.KingCrown, 0);
                PluginManager.Instance.ShowToast("KingCrown Unlocked successfully");
				break;
		case "Props2":
				GameDataHandler.Instance.UnlockHeadProp (HeadDecors.TribleCrown, 0);
                PluginManager.Instance.ShowToast("TribleCrown Unlocked successfully");
				break;
		case "Props3":
				GameDataHandler.Instance.UnlockHeadProp (HeadDecors.PirateHat, 0);
                PluginManager.Instance.ShowToast("PirateHat Unlocked successfully");
				break;
		case "Props4":
				GameDataHandler.Instance.UnlockHeadProp (HeadDecors.WitchHat, 0);
                PluginManager.Instance.ShowToast("WitchHat Unlocked successfully");
				break;
		case "Props5":
				GameDataHandler.Instance.UnlockHeadProp (HeadDecors.HeadPhones, 0);
				PluginManager.Instance.ShowToast ("HeadPhones Unlocked successfully");
				break;
		case "Props6":
				GameDataHandler.Instance.UnlockHeadProp (HeadDecors.LeafCrown, 0);
				PluginManager.Instance.ShowToast ("LeafCrown Unlocked successfully");
				break;
		case "Props7":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Shield, 0);
				PluginManager.Instance.ShowToast ("Shield Unlocked successfully");
				break;
		case "Props8":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Fan, 0);
				PluginManager.Instance.ShowToast ("Fan Unlocked successfully");
				break;
		case "Props9":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.SwardBelt, 0);
				PluginManager.Instance.ShowToast ("SwardBelt Unlocked successfully");
				break;
		case "Props10":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Boost, 0);
				PluginManager.Instance.ShowToast ("Boost Unlocked successfully");
				break;
		case "Props11":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Ornament, 0);
				PluginManager.Instance.ShowToast ("Ornament Unlocked successfully");
				break;
		case "Props12":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Joker, 0);
				PluginManager.Instance.ShowToast ("Joker Unlocked successfully");
				break;
		case "Props13":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Belt, 0);
				PluginManager.Instance.ShowToast ("Belt Unlocked successfully");
				break;
		case "Props14":
				GameDataHandler.Instance.UnlockTailProp (TailDecors.Ring, 0);
				PluginManager.Instance.ShowToast ("Ring Unlocked");
				break;
		case "Props15":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.ThorHammer, 0);
				PluginManager.Instance.ShowToast ("ThorHammer Unlocked successfully");
				break;
		case "Props16":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.Spoon, 0);
				PluginManager.Instance.ShowToast ("Spoon Unlocked successfully");
				break;
		case "Props17":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.SkateBoard, 0);
				PluginManager.Instance.ShowToast ("SkateBoard Unlocked successfully");
				break;
		case "Props18":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.MagicStick, 0);
				PluginManager.Instance.ShowToast ("MagicStick Unlocked successfully");
				break;
		case "Props19":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.BaseBallStick, 0);
				PluginManager.Instance.ShowToast ("BaseBallStick Unlocked successfully");
				break;
		case "Props20":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.AquaWeapon, 0);
				PluginManager.Instance.ShowToast ("AquaWeapon Unlocked successfully");
				break;
			case "Props21":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.Sward, 0);
				PluginManager.Instance.ShowToast ("Sward Unlocked successfully");
				break;
		case "Props22":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.WoodWeapon, 0);
				PluginManager.Instance.ShowToast ("WoodWeapon Unlocked successfully");
				break;
		case "Props23":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.TapeRecorder, 0);
				PluginManager.Instance.ShowToast ("TapeRecorder Unlocked successfully");
				break;
		case "Props24":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.RugbiBall, 0);
				PluginManager.Instance.ShowToast ("RugbiBall Unlocked successfully");
				break;
		case "Props25":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.Digger, 0);
				PluginManager.Instance.ShowToast ("Digger Unlocked successfully");
				break;
			case "Props26":
				GameDataHandler.Instance.UnlockHandProp (HandDecors.Axe, 0);
				PluginManager.Instance.ShowToast ("Axe Unlocked successfully");
				break;
		}
	}
}
