/*
 * Runs a shop panel with four tabs (gold packs, diamond packs, free rewards and gold-diamond
 * conversion) plus balance labels. OnEnable picks the opening tab from the static opentab, fills
 * twelve price labels from PluginManager, subscribes UpdateCoins to the currency event that
 * OnDisable removes, and on every second opening schedules a promo. Buy buttons pass fixed product
 * indices 0 to 11 to PluginManager, matching the slots whose prices OnEnable displayed. Conversion
 * trades 500 gold for 1 diamond in either direction and shows a result line that clears after
 * three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
	public GameObject GoldTab;

	public GameObject DiamTab;

	public GameObject ConvTab;

	public GameObject freeGoldTab;

	public GameObject GoldHead;

	public GameObject DiamHead;

	public GameObject ConvHead;

    public GameObject freeeGoldHead;

    public Text goldavailable;

	public Text diamavailable;

	public Text result;

	/// <summary>
	/// Price labels for products 0 to 5. OnEnable indexes six entries, so the array needs at least
	/// six.
	/// </summary>
	public Text[] Costs;

	/// <summary>
	/// Price labels for products 6 to 11, again indexed six times by OnEnable.
	/// </summary>
	public Text[] DiamondCosts;

	[Header("---------------------------------")]
	public Text FinalGoldTxt;

	public Text FinalDiamTxt;

	public GameObject WelcomeVIP;

	/// <summary>
	/// Because it is static, it counts openings across every Shop instance and scene load for the
	/// life of the process, and OnEnable uses it to space the promo.
	/// </summary>
	public static int shopIAP_popupCount;

	/// <summary>
	/// Either label may be unassigned; a missing one is skipped.
	/// </summary>
	private void UpdateCoins()
	{
		if (FinalGoldTxt)
		{
			FinalGoldTxt.text = GameDataHandler.Instance.GetGold().ToString();
		}
		if (FinalDiamTxt)
		{
			FinalDiamTxt.text = GameDataHandler.Instance.GetDiamond().ToString();
		}
	}

	private void OnDisable()
	{
		GameDataHandler.Instance.coinsupdated -= UpdateCoins;
	}

	private void OnEnable()
	{
        // The VIP banner is only ever switched on here, never off.
        if (GameDataHandler.Instance.GameData.IsSubscription50Purchased && WelcomeVIP)
        {
            WelcomeVIP.SetActive(true);
        }
        // It is incremented before the parity check at the end of OnEnable, so the 2nd, 4th, 6th
        // and later even openings schedule the promo.
        shopIAP_popupCount++;
		// Any value other than exactly "gold" opens the diamond tab, so the free and conversion
		// tabs are never chosen here.
		if (opentab == "gold")
		{
			ActivateGold();
		}
		else
		{
			ActivateDiam();
		}
		GameDataHandler.Instance.coinsupdated += UpdateCoins;
        // The scale-in animation is skipped while any of these five scenes is the active scene.
        if (SceneManager.GetActiveScene().name != "InGame_BrazilBeach" && SceneManager.GetActiveScene().name != "InGame_AntarticOcean" && SceneManager.GetActiveScene().name != "InGame_CityPortBeach" && SceneManager.GetActiveScene().name != "MultiplayerSet" && SceneManager.GetActiveScene().name != "MultiplayerSet_Ice")
		{
			iTween.ScaleFrom(gameObject, iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"easetype",
				iTween.EaseType.easeOutBack,
				"time",
				0.5f
			}));
		}
		// Price labels are filled only when InappPurchaseHandler.Instance exists; otherwise they
		// keep their scene text.
		if (InappPurchaseHandler.Instance)
		{
			PluginManager.Instance.SetProductText(0, Costs[0], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(1, Costs[1], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(2, Costs[2], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(3, Costs[3], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(4, Costs[4], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(5, Costs[5], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(6, DiamondCosts[0], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(7, DiamondCosts[1], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(8, DiamondCosts[2], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(9, DiamondCosts[3], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(10, DiamondCosts[4], PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText(11, DiamondCosts[5], PluginManager.InAppPriceType.Normal);
		}
		UpdateCoins();
		if (shopIAP_popupCount % 2 == 0)
		{
			// Invoke finds the method by its string name, so renaming showIAPpromoPopup silently
			// stops the promo.
			Invoke("showIAPpromoPopup", 0.8f);
		}
	}

	private void showIAPpromoPopup()
	{
		if (UnityAdsHandler_CaltaVo.Instance)
		{
			UnityAdsHandler_CaltaVo.Instance.ShowPromo(PromoPlacement.Shop);
		}
	}

	public void OnGoldTabClick()
	{
		ActivateGold();
	}

	public void OnDiamondTabClick()
	{
		ActivateDiam();
	}

	public void OnFreeGoldTabClick()
	{
		ActivateFree();
	}

	public void OnConversionClick()
	{
		ActivateConv();
	}

	/// <summary>
	/// Each Activate method shows one tab panel and lights only that header's first child, which
	/// must exist on all four headers.
	/// </summary>
	public void ActivateGold()
	{
		GoldTab.SetActive(true);
		DiamTab.SetActive(false);
		ConvTab.SetActive(false);
        freeGoldTab.SetActive(false);
        GoldHead.transform.GetChild(0).gameObject.SetActive(true);
		DiamHead.transform.GetChild(0).gameObject.SetActive(false);
		ConvHead.transform.GetChild(0).gameObject.SetActive(false);
		
		
		freeeGoldHead.transform.GetChild(0).gameObject.SetActive(false);
	}

	public void ActivateDiam()
	{
		GoldTab.SetActive(false);
		DiamTab.SetActive(true);
		ConvTab.SetActive(false);
        freeGoldTab.SetActive(false);
        GoldHead.transform.GetChild(0).gameObject.SetActive(false);
		DiamHead.transform.GetChild(0).gameObject.SetActive(true);
		ConvHead.transform.GetChild(0).gameObject.SetActive(false);
		
		freeeGoldHead.transform.GetChild(0).gameObject.SetActive(false);
	}

	/// <summary>
	/// Clears the last result and refreshes both balances, because these labels are written only on
	/// entering this tab and after a conversion.
	/// </summary>
	public void ActivateConv()
	{
		GoldTab.SetActive(false);
		DiamTab.SetActive(false);
		ConvTab.SetActive(true);
        freeGoldTab.SetActive(false);
        GoldHead.transform.GetChild(0).gameObject.SetActive(false);
		DiamHead.transform.GetChild(0).gameObject.SetActive(false);
		ConvHead.transform.GetChild(0).gameObject.SetActive(true);
		
		freeeGoldHead.transform.GetChild(0).gameObject.SetActive(false);
		result.text = string.Empty;
		goldavailable.text = GameDataHandler.Instance.GetGold().ToString();
		diamavailable.text = GameDataHandler.Instance.GetDiamond().ToString();
	}
	public void ActivateFree()
	{
		freeGoldTab.SetActive(true);
		GoldTab.SetActive(false);
		DiamTab.SetActive(false);
		ConvTab.SetActive(false);
		GoldHead.transform.GetChild(0).gameObject.SetActive(false);
		DiamHead.transform.GetChild(0).gameObject.SetActive(false);
		ConvHead.transform.GetChild(0).gameObject.SetActive(false);

		freeeGoldHead.transform.GetChild(0).gameObject.SetActive(true);
	}

	/// <summary>
	/// Example: with 1200 gold, one press leaves 700 gold and adds 1 diamond. With 499 gold nothing
	/// is deducted and the not-enough message shows.
	/// </summary>
	public void ToDiamond()
	{
		if (GameDataHandler.Instance.GetGold() >= 500)
		{
			GameDataHandler.Instance.DeductGold(500);
            GameDataHandler.Instance.AddDiamonds(1);
            if (PluginManager.Instance)
            {
                PluginManager.Instance.GameRelatedToast("1 Diamond Added Successfully");
            }

            result.text = LanguageHandler.GetCurrentLanguageText("convertgoldtodiamond");
			// Each press queues its own clear, so after quick repeated presses an earlier timer
			// can clear a newer message before its three seconds pass.
			Invoke("hideResultsTxt", 3f);
			goldavailable.text = GameDataHandler.Instance.GetGold().ToString();
			diamavailable.text = GameDataHandler.Instance.GetDiamond().ToString();
		}
		else
		{
			result.text = LanguageHandler.GetCurrentLanguageText("notenoughgold");
			Invoke("hideResultsTxt", 3f);
		}
	}

	public void OnMoreGamesClick()
	{
		if (PluginManager.Instance)
		{
			PluginManager.Instance.MoreGames();
		}
	}

	/// <summary>
	/// Uses the same 500-to-1 rate as ToDiamond, so a round trip restores the original balances.
	/// Unlike ToDiamond, it shows no toast.
	/// </summary>
	public void ToGold()
	{
		if (GameDataHandler.Instance.GetDiamond() >= 1)
		{
			GameDataHandler.Instance.DeductDiamonds(1);
			GameDataHandler.Instance.AddGold(500);
			result.text = LanguageHandler.GetCurrentLanguageText("converteddiamtogold");
			Invoke("hideResultsTxt", 3f);
			goldavailable.text = GameDataHandler.Instance.GetGold().ToString();
			diamavailable.text = GameDataHandler.Instance.GetDiamond().ToString();
		}
		else
		{
			result.text = LanguageHandler.GetCurrentLanguageText("notenoughdiamonds");
			Invoke("hideResultsTxt", 3f);
		}
	}

	/// <summary>
	/// Reached only through Invoke by name, three seconds after a conversion attempt.
	/// </summary>
	private void hideResultsTxt()
	{
		result.text = string.Empty;
	}

	/// <summary>
	/// Both free-pack buttons pass index 0 and differ only in reward type. The analytics page is
	/// recorded even when PluginManager.Instance is missing.
	/// </summary>
	public void GoldFreepackClick()
	{
		if (PluginManager.Instance)
		{
			PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Coins);
		}
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Watch Video_Shop Page");
	}

	/// <summary>
	/// Gold packs use indices 0 to 5 in the same order as the Costs labels filled in OnEnable.
	/// Changing one index without its SetProductText slot would show the price of a different
	/// product.
	/// </summary>
	public void GoldKettlePackClick()
	{
		PluginManager.Instance.PurchaseProduct(0, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("GoldKettlePackClick_Shop Page");
	}

	public void GoldPotPackClick()
	{
		PluginManager.Instance.PurchaseProduct(1, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("GoldPotPackClick_Shop Page");
	}

	public void GoldTubPackClick()
	{
		PluginManager.Instance.PurchaseProduct(2, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("GoldTubPackClick_Shop Page");
	}

	public void GoldPondPackClick()
	{
		PluginManager.Instance.PurchaseProduct(3, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("GoldPondPackClick_Shop Page");
	}

	public void GoldLakePackClick()
	{
		PluginManager.Instance.PurchaseProduct(4, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("GoldLakePackClick_Shop Page");
	}

	public void GoldAbundancePackClick()
	{
		PluginManager.Instance.PurchaseProduct(5, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("GoldAbundancePackClick_Shop Page");
	}

	public void DiamondFreepackClick()
	{
		if (PluginManager.Instance)
		{
			PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Diamonds);
		}
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondFreepackClick Page");
	}

	/// <summary>
	/// Diamond packs use indices 6 to 11, which match the DiamondCosts entries 0 to 5 filled in
	/// OnEnable.
	/// </summary>
	public void DiamondKettlePackClick()
	{
		PluginManager.Instance.PurchaseProduct(6, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondKettlePackClick Page");
	}

	public void DiamondPotPackClick()
	{
		PluginManager.Instance.PurchaseProduct(7, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondPotPackClick Page");
	}

	public void DiamondTubPackClick()
	{
		PluginManager.Instance.PurchaseProduct(8, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondTubPackClick Page");
	}

	public void DiamondPondPackClick()
	{
		PluginManager.Instance.PurchaseProduct(9, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondPondPackClick Page");
	}

	public void DiamondLakePackClick()
	{
		PluginManager.Instance.PurchaseProduct(10, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondLakePackClick Page");
	}

	public void DiamondAbundancePackClick()
	{
		PluginManager.Instance.PurchaseProduct(11, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("DiamondAbundancePackClick Page");
	}

	/// <summary>
	/// Read in OnEnable and never written in this class. It starts as "gold" and, being static,
	/// keeps its value across openings and scenes.
	/// </summary>
	public static string opentab = "gold";
}
