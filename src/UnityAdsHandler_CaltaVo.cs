using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Unity Ads IAP promotions (offers of in-app products) at the game's promo spots: menu,
/// shark upgrade, shop and level end. Each spot has its own Unity Ads placement, named
/// "promo_" + the PromoPlacement name in lower case. PluginManager initialises Unity Ads; until
/// then no promo is ready. Instance is set in Awake.
/// </summary>
public class UnityAdsHandler_CaltaVo : MonoBehaviour
{
    public static UnityAdsHandler_CaltaVo Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowPromo(PromoPlacement placement)
    {
        string placementId = "promo_" + placement.ToString().ToLower();
        if (!Advertisement.IsReady(placementId))
            return;
        ShowOptions options = new ShowOptions();
        options.resultCallback = delegate (ShowResult result) { Debug.Log("Promo " + placementId + ": " + result); };
        Advertisement.Show(placementId, options);
    }
}
