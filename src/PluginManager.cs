using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// The game's door to the device and the SDKs: toasts, the clock, internet state, in-app purchases
/// (through InappPurchaseHandler), rewarded and interstitial ads (through Unity Ads), sharing and
/// Google Play sign-in. One instance lives across scenes; Instance is set in Awake.
/// </summary>
public class PluginManager : MonoBehaviour
{
    public static PluginManager Instance;

    /// <summary>
    /// How a price is written on a buy button: Normal writes the plain price, Subscription and
    /// Normal_Subscription add the billing period ("/week") when the product is a subscription.
    /// What is bought does not depend on it.
    /// </summary>
    public enum InAppPriceType
    {
        Normal,
        Subscription,
        Normal_Subscription
    }

    /// <summary>
    /// Product indexes into InappPurchaseHandler.InAppProducts, as BridgeManager_Caltavo
    /// .RestorePurchases rewards them.
    /// </summary>
    public enum ProductId
    {
        GoldKettlePack = 0,
        GoldPotPack = 1,
        GoldTubPack = 2,
        GoldPondPack = 3,
        GoldLakePack = 4,
        GoldAbundancePack = 5,
        DiamondKettlePack = 6,
        DiamondPotPack = 7,
        DiamondTubPack = 8,
        DiamondPondPack = 9,
        DiamondLakePack = 10,
        DiamondAbundancePack = 11,
        GoldAndDiamondsPack = 12,
        Gold200000Pack = 13,
        UnlockAllSharks = 14,
        DiggerProp = 15,
        AxeProp = 16,
        LeafCrownProp = 17,
        SwordProp = 18,
        BeltProp = 19,
        RingProp = 20,
        NoAds = 21,
        HeadPhonesProp = 22,
        WeeklySubscription = 23,
        MonthlySubscription = 24,
        YearlySubscription = 25,
        UnlockAllWorlds = 26,
        UnlockSecondShark = 27,
        UnlockAntarticaWorld = 28
    }

    /// <summary>The in-game toast (it carries ToastPopupScript and a Text for the message).</summary>
    public GameObject toastPopUp;

    /// <summary>
    /// Picture of a game to promote on the exit page. It comes from the ad server, which can't be
    /// had here, so it stays empty and the plain exit page is shown.
    /// </summary>
    public Texture2D gameExitTexture;

    /// <summary>What the rewarded video being shown pays; BridgeManager_Caltavo reads it when it finishes.</summary>
    public RewardType_CaltaVo RewardPlacement;

    public string unityAdsGameId = "1000000";
    public string[] rewardedPlacementIds = { "rewardedVideo" };
    public string[] interstitialPlacementIds = { "video" };
    public string moreGamesUrl = "https://studio.example/moregames.html";

    /// <summary>Placement of the interstitial requested and not shown yet, or null.</summary>
    string requestedInterstitial;
    float lastInterstitialTime = float.MinValue;

    /// <summary>The time server can't be had, so the device clock is the game's clock.</summary>
    public DateTime CurrentDateTime
    {
        get { return DateTime.Now; }
    }

    public bool isInternetAvailable
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (!Advertisement.isInitialized)
            Advertisement.Initialize(unityAdsGameId, true);
        RequestInterstitial(0);
    }

    #region Toasts

    /// <summary>
    /// A device toast. There is no device toast here, so it is logged and shown in the game's
    /// own toast.
    /// </summary>
    public void ShowToast(string message)
    {
        Debug.Log("Toast: " + message);
        ShowToastPopup(message);
    }

    /// <summary>Shows the message in the game's toast, which hides itself after 2.5 s.</summary>
    public void GameRelatedToast(string message)
    {
        Debug.Log("Game toast: " + message);
        ShowToastPopup(message);
    }

    void ShowToastPopup(string message)
    {
        if (toastPopUp == null && ToastPopupScript.Instance)
            toastPopUp = ToastPopupScript.Instance.gameObject;
        if (toastPopUp == null)
            return;
        Text text = toastPopUp.GetComponentInChildren<Text>(true);
        if (text)
            text.text = message;
        // Re-enabling restarts the toast's show-and-hide tween.
        toastPopUp.SetActive(false);
        toastPopUp.SetActive(true);
    }

    #endregion

    #region In-app purchases

    public void PurchaseProduct(ProductId id, InAppPriceType priceType)
    {
        PurchaseProduct((int)id, priceType);
    }

    public void PurchaseProduct(int id, InAppPriceType priceType)
    {
        if (InappPurchaseHandler.Instance)
            InappPurchaseHandler.Instance.BuyProduct(id);
        else
            ShowToast("Store not available, please try again");
    }

    public void SetProductText(ProductId id, Text text, InAppPriceType priceType)
    {
        SetProductText((int)id, text, priceType);
    }

    /// <summary>Writes the store price kept under the product id, or "BUY" while none is known.</summary>
    public void SetProductText(int id, Text text, InAppPriceType priceType)
    {
        if (text == null || !InappPurchaseHandler.Instance || id < 0 || id >= InappPurchaseHandler.Instance.InAppProducts.Length)
            return;
        string price = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[id], string.Empty);
        if (price.Length == 0)
        {
            text.text = "BUY";
            return;
        }
        if (priceType != InAppPriceType.Normal)
        {
            switch ((ProductId)id)
            {
                case ProductId.WeeklySubscription:
                    price += "/week";
                    break;
                case ProductId.MonthlySubscription:
                    price += "/month";
                    break;
                case ProductId.YearlySubscription:
                    price += "/year";
                    break;
            }
        }
        text.text = price;
    }

    #endregion

    #region Ads

    /// <summary>
    /// Shows a rewarded video from the placement at this index. RewardPlacement is set first, and
    /// a finished video hands on to BridgeManager_Caltavo on the main thread to pay it.
    /// </summary>
    public void ShowRewardedVideoAd(int index, RewardType_CaltaVo rewardType)
    {
        RewardPlacement = rewardType;
        string placement = rewardedPlacementIds[Mathf.Clamp(index, 0, rewardedPlacementIds.Length - 1)];
        if (!Advertisement.IsReady(placement))
        {
            GameRelatedToast("Video not available, please try again");
            return;
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = OnRewardedVideoResult;
        Advertisement.Show(placement, options);
    }

    void OnRewardedVideoResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                MainThread.Call(delegate (object arg) { BridgeManager_Caltavo.Instance.MainThreadOnRewardedFinished(); }, null);
                break;
            case ShowResult.Skipped:
                GameRelatedToast("Watch the whole video to get the reward");
                break;
            case ShowResult.Failed:
                GameRelatedToast("Video not available, please try again");
                break;
        }
    }

    /// <summary>Gets an interstitial of the placement at this index ready to be shown.</summary>
    public void RequestInterstitial(int index)
    {
        if (!Advertisement.isInitialized)
            Advertisement.Initialize(unityAdsGameId, true);
        requestedInterstitial = interstitialPlacementIds[Mathf.Clamp(index, 0, interstitialPlacementIds.Length - 1)];
    }

    public void ShowLevelCompletedInterstitialAd()
    {
        StartCoroutine(ShowInterstitialAfter(GetAdsDelay().LevelCompletedDelay));
    }

    public void ShowLevelFailedInterstitialAd()
    {
        StartCoroutine(ShowInterstitialAfter(GetAdsDelay().LevelFailedDelay));
    }

    AdsDelay GetAdsDelay()
    {
        if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null)
            return ServerDataHandler.Instance.BaseData.AdsDelay;
        return new AdsDelay();
    }

    /// <summary>
    /// Waits the server's delay in real time (the game may be paused), then shows the requested
    /// interstitial unless ads were bought off or the last one was less than AdToAdDelay ago.
    /// </summary>
    IEnumerator ShowInterstitialAfter(float delay)
    {
        if (delay > 0)
            yield return new WaitForSecondsRealtime(delay);
        if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null && GameDataHandler.Instance.GameData.NoadsPurchased)
            yield break;
        if (Time.unscaledTime - lastInterstitialTime < GetAdsDelay().AdToAdDelay)
            yield break;
        if (requestedInterstitial == null || !Advertisement.IsReady(requestedInterstitial))
            yield break;
        string placement = requestedInterstitial;
        requestedInterstitial = null;
        lastInterstitialTime = Time.unscaledTime;
        ShowOptions options = new ShowOptions();
        options.resultCallback = delegate (ShowResult result) { Debug.Log("Interstitial " + placement + ": " + result); };
        Advertisement.Show(placement, options);
    }

    #endregion

    #region Links, sharing and sign-in

    public void MoreGames()
    {
        Application.OpenURL(moreGamesUrl);
    }

    /// <summary>
    /// Shares the server's share text. Facebook shares the link through the Facebook SDK, Twitter
    /// and WhatsApp open their share links, and the others need the device's share sheet, which
    /// is not here, so they are logged.
    /// </summary>
    public void NativeShare(NativeShare shareType)
    {
        Share share = new Share();
        if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null)
            share = ServerDataHandler.Instance.BaseData.Share;
        switch (shareType)
        {
            case global::NativeShare.FACEBOOK:
                if (FacebookHandler_CaltaVo.Instance)
                    FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.SHARE);
                break;
            case global::NativeShare.TWITTER:
                Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(share.TwitterShare ?? string.Empty));
                break;
            case global::NativeShare.WHATSAPP:
                Application.OpenURL("whatsapp://send?text=" + Uri.EscapeDataString(share.WhatsAppShare ?? string.Empty));
                break;
            default:
                Debug.Log("Share (" + shareType + "): " + share.WhatsAppShare);
                break;
        }
    }

    /// <summary>The Google Play button: signs in, or signs out when signed in.</summary>
    public void GoogleSignIn()
    {
        if (!GooglePlayGamesHandler.Instance)
            return;
        if (GooglePlayGamesHandler.Instance.isSignIn)
        {
            // As Profile_SignOut does: a player who signed out is not asked again on their own.
            PlayerPrefs.SetInt("GooglePlayServicesUserCanceled", 1);
            GooglePlayGamesHandler.Instance.Logout();
        }
        else
        {
            GooglePlayGamesHandler.Instance.SignIn();
        }
    }

    #endregion
}
