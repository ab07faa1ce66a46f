using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Daily bonus page. A bonus is due once per calendar day. Claiming on consecutive days walks
/// through a seven-day reward table; a missed day starts it over at day 1.
/// </summary>
public class DailyBonus : MonoBehaviour
{
    public Text DayText;
    public Text RewardText;

    /// <summary>
    /// Gold for day 1 to day 7 of a streak.
    /// </summary>
    public static readonly int[] DayRewards = { 100, 200, 300, 400, 500, 750, 1000 };

    /// <summary>
    /// Gold given by the last claim; the reward popup shows it and doubles it.
    /// </summary>
    public static int ClaimedReward;

    const string LAST_CLAIM_DATE = "DailyBonusLastClaimDate";
    const string LAST_CLAIM_DAY = "DailyBonusLastClaimDay";
    const string DATE_FORMAT = "yyyy-MM-dd";

    int currentDay;

    /// <summary>
    /// Shows the daily bonus page and returns true when today's bonus is not claimed yet. When
    /// nothing is due on the PreMenu scene, the start-up flow goes on to the menu.
    /// </summary>
    public static bool CheckToShowPopup()
    {
        if (IsBonusDue())
        {
            UIManager.instance.ShowPage(PageType.DailyBonus, ShowType.Alone);
            return true;
        }
        ContinueStartUp();
        return false;
    }

    /// <summary>
    /// Loads the menu when called from the PreMenu scene; elsewhere it does nothing.
    /// </summary>
    public static void ContinueStartUp()
    {
        if (SceneManager.GetActiveScene().name == "PreMenu" && PreMenuChecker.instance)
        {
            PreMenuChecker.instance.LoadMenu();
        }
    }

    static DateTime Today()
    {
        return PluginManager.Instance.CurrentDateTime.Date;
    }

    static bool TryGetLastClaimDate(out DateTime date)
    {
        return DateTime.TryParseExact(PlayerPrefs.GetString(LAST_CLAIM_DATE, string.Empty), DATE_FORMAT,
            CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
    }

    /// <summary>
    /// The first start has the install reward instead, so it only starts the streak: the first
    /// bonus is due the next day.
    /// </summary>
    static bool IsBonusDue()
    {
        DateTime last;
        if (!TryGetLastClaimDate(out last))
        {
            PlayerPrefs.SetString(LAST_CLAIM_DATE, Today().ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt(LAST_CLAIM_DAY, DayRewards.Length - 1);
            return false;
        }
        return Today() > last;
    }

    /// <summary>
    /// Day of the streak (0 based) that today's claim gives: one after yesterday's claim,
    /// otherwise the first day.
    /// </summary>
    static int GetDayToClaim()
    {
        DateTime last;
        if (TryGetLastClaimDate(out last) && last == Today().AddDays(-1))
        {
            return (PlayerPrefs.GetInt(LAST_CLAIM_DAY, 0) + 1) % DayRewards.Length;
        }
        return 0;
    }

    void OnEnable()
    {
        currentDay = GetDayToClaim();
        DayText.text = "Day " + (currentDay + 1);
        RewardText.text = DayRewards[currentDay].ToString();
    }

    public void OnClaimClick()
    {
        // A second tap after the claim finds nothing due.
        if (!IsBonusDue()) return;
        ClaimedReward = DayRewards[currentDay];
        PlayerPrefs.SetString(LAST_CLAIM_DATE, Today().ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt(LAST_CLAIM_DAY, currentDay);
        GameDataHandler.Instance.AddGold(ClaimedReward);
        UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.DailyBonusRewardPopup, ShowType.Alone);
    }
}
