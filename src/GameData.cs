/*
 * Serializable container for player progress: purchase flags, currencies, shark and prop unlock
 * data, subscription and date strings, and card collections. Apart from JsonDateTime it holds no
 * logic; the data is read and written by other code.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class GameData
{

#region variable declarations
    public bool NoadsPurchased;
    public  bool isPromoCodeApplied;
    public bool isRated;
    [HideInInspector]
    public List<string>PurchasedNonConsumableProducts = new List<string>();
    public SharkData[] allsharkdata;

    [Serializable]
    public struct SharkData
    {
        public string sharkname;
        public int _sharklocklevel;
        public int FinalSurvivalTime;
        public int FinalSharkSpeed;
        public int FinalBitePower;
        public List<string> _assignedprops;
    }

    [Serializable]
    public struct PropData
    {
        public string _propname;
        public int _locklevel;
    }
    public PropData[] allheadProps;
    public PropData[] alltailProps;
    public PropData[] allhandProps;

    public int gold;

    public int diamonds;
   
    public int m1;

    public int m2;

    public int m3;

    public int achuserlevel;

    public int highscore;

    public int missionscompleted;

    /// <summary>
    /// Static, so it is shared by every instance and is not part of the per-instance serialized
    /// data.
    /// </summary>
    public static bool assigned;

    public bool IsSubscription50Purchased;

    public string SubScriptionExpiryDate;

    public string lastBenfitGivenDate;

    public int SubscriptionType;


    public int GameOpenedCount;


    public string DayToUnlockSet;

    public string DayToUnlockShark;

    public string TimeToDailyBonus;

    public List<Card> SinglePlayerCards;

    public List<Card> MultiPlayerCards;

    public List<int> SinglePlayerCardsTobeFound;
    public List<int> MultiPlayerCardsTobeFound;

    [Serializable]
    public struct Card
    {
        public int id;
        public CardState State;
        public string SpriteDataLink;
    }

    [System.Serializable]
    public enum CardState
    {
        Locked,
        Unlocked,
       Claimed

    }
#endregion


    #region JsonDateTime
    /// <summary>
    /// Stores a DateTime as a single long of UTC file time, in 100-nanosecond ticks counted from
    /// the file-time epoch.
    /// </summary>
    public struct  JsonDateTime
    {
        public long value;
        /// <summary>
        /// Converts back through the implicit operator, so Day is the UTC day of the stored moment.
        /// </summary>
        public int Day { get { return ((System.DateTime)this).Day; } }
        /// <summary>
        /// DateTime.CompareTo compares raw ticks and ignores Kind, so other is compared as if it
        /// were UTC.
        /// </summary>
        public int CompareTo(System.DateTime other) { return ((System.DateTime)this).CompareTo(other); }
        public static implicit operator System.DateTime(JsonDateTime jdt)
        {
            return System.DateTime.FromFileTimeUtc(jdt.value);
        }
        /// <summary>
        /// ToFileTimeUtc turns a local-kind DateTime into UTC first, and it throws for moments
        /// before the file-time epoch.
        /// </summary>
        public static implicit operator JsonDateTime(System.DateTime dt)
        {
            JsonDateTime jdt = new JsonDateTime();
            jdt.value = dt.ToFileTimeUtc();
            return jdt;
        }
    }
    #endregion
}
