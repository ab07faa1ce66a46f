using System.Collections.Generic;

/// <summary>
/// The game's server configuration as ServerDataHandler loads it (data/ServerData.json), read
/// with JsonUtility, so only public fields count and enums are stored as numbers.
/// </summary>
[System.Serializable]
public class BaseData
{
    /// <summary>Promo codes the menu's promo box accepts.</summary>
    public List<GamePromo> GamePromo = new List<GamePromo>();
    /// <summary>Values of the "showSharksDiscountPopup" counter (1 to 12) at which offers show.</summary>
    public GameDiscount GameDiscount;
    public RatePopUp RatePopUp;
    /// <summary>Share texts; FacebookShare is used as a link, so it must be an absolute URL.</summary>
    public Share Share;
    /// <summary>Seconds: least time between interstitials, and waits before the level-end ones.</summary>
    public AdsDelay AdsDelay;
    public ExitType exitPageAdType;
    /// <summary>1 plays multiplayer in MultiplayerSet, any other value in MultiplayerSet_Ice.</summary>
    public int newworldneed;
}
