using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
	public Text availgold,availdiam;
    /// <summary> Text which displays buy button</summary>
    public Text noadsbuy; // No ads inap product buy button text
    public Text unlockallsharksbuy; // All shark inap product buy button text
    public Text yearlyPackBuyTxt; //Yearly subscription buy button text
    public Text monthlyPackBuyTxt; //Monthy subscription buy button text
    public Text weeklyPackBuyTxt; //Weekly subscription buy button text

	void Coinsupdate()
	{
		availgold.text = GameDataHandler.Instance.GetGold().ToString();
		availdiam.text = GameDataHandler.Instance.GetDiamond().ToString();
	}

    /// <summary> Onclick of more games button </summary>
    public void OnMoreGamesClick()
    {
        if (PluginManager.Instance != null) PluginManager.Instance.MoreGames();
            }

	void OnEnable()
	{
		iTween.ScaleFrom(gameObject,iTween.Hash("x", 0.5f, "y", 0.5f, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
		availgold.text = GameDataHandler.Instance.GetGold().ToString();
		availdiam.text = GameDataHandler.Instance.GetDiamond().ToString();
        // Subscribed on enable and unsubscribed in OnDisable. The two must stay paired, or a
        // hidden store keeps updating its text or gets subscribed twice.
        GameDataHandler.Instance.coinsupdated += Coinsupdate;
        //Setting up pricing text to display on buy button
        if (InappPurchaseHandler.Instance)
        {
            PluginManager.Instance.SetProductText(21, noadsbuy, PluginManager.InAppPriceType.Normal);
            PluginManager.Instance.SetProductText(14, unlockallsharksbuy, PluginManager.InAppPriceType.Normal);
            PluginManager.Instance.SetProductText(25, yearlyPackBuyTxt, PluginManager.InAppPriceType.Subscription);
            PluginManager.Instance.SetProductText(24, monthlyPackBuyTxt, PluginManager.InAppPriceType.Subscription);
            PluginManager.Instance.SetProductText(23, weeklyPackBuyTxt, PluginManager.InAppPriceType.Subscription);
        }
    }

    void OnDisable()
	{
		GameDataHandler.Instance.coinsupdated -= Coinsupdate;
	}

	public void HideMe()
	{
		UIManager.instance.HideCurrentPage ();
	}

    /// <summary> Buy Noads product </summary>
    public void OnNoAdsClick()
    {
        // Uses the same product index, 21, as the label set in OnEnable, so the price shown and
        // the product bought agree.
        PluginManager.Instance.PurchaseProduct(21, PluginManager.InAppPriceType.Normal_Subscription);
        // send no of taps on noads button to analytics
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("OnNoAdsClick_Store Page");
    }

    /// <summary> Buy unlock all sharks product </summary>
    public void OnUnlockAllSharksClick()
    {
        // Uses the same product index, 14, as the label set in OnEnable.
        PluginManager.Instance.PurchaseProduct(14, PluginManager.InAppPriceType.Normal_Subscription);
        // send no of taps on unlock all sharks button to analytics
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("OnUnlockAllSharksClick_Store Page");
    }
    }
