using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP front. Registers the game's products with the store on Start, keeps each product's
/// price text in PlayerPrefs under its product id for the buy buttons, and hands a paid product to
/// BridgeManager_Caltavo.RestorePurchases by its index in InAppProducts. Instance is set in Awake.
/// </summary>
public class InappPurchaseHandler : MonoBehaviour, IStoreListener
{
    public static InappPurchaseHandler Instance;

    /// <summary>
    /// Store product ids. The position is the product index that PluginManager.PurchaseProduct,
    /// SetProductText and BridgeManager_Caltavo.RestorePurchases use (named in
    /// PluginManager.ProductId). 23 to 25 must match BridgeManager_Caltavo's subscription SKUs.
    /// </summary>
    public string[] InAppProducts =
    {
        "gold_kettle_pack",             // 0   5000 gold
        "gold_pot_pack",                // 1   12000 gold
        "gold_tub_pack",                // 2   35000 gold
        "gold_pond_pack",               // 3   75000 gold
        "gold_lake_pack",               // 4   175000 gold
        "gold_abundance_pack",          // 5   375000 gold
        "diamond_kettle_pack",          // 6   50 diamonds
        "diamond_pot_pack",             // 7   120 diamonds
        "diamond_tub_pack",             // 8   350 diamonds
        "diamond_pond_pack",            // 9   750 diamonds
        "diamond_lake_pack",            // 10  1750 diamonds
        "diamond_abundance_pack",       // 11  3750 diamonds
        "gold_and_diamonds_pack",       // 12  350000 gold and 3500 diamonds
        "gold_200000_pack",             // 13  200000 gold
        "unlock_all_sharks",            // 14
        "prop_digger",                  // 15
        "prop_axe",                     // 16
        "prop_leaf_crown",              // 17
        "prop_sword",                   // 18
        "prop_belt",                    // 19
        "prop_ring",                    // 20
        "no_ads",                       // 21
        "prop_headphones",              // 22
        "contest_subscription_weekly",  // 23
        "contest_subscription_monthly", // 24
        "contest_subscription_yearly",  // 25
        "unlock_all_worlds",            // 26
        "unlock_second_shark",          // 27
        "unlock_antarctica_world"       // 28
    };

    /// <summary>The store's products by id, filled when the store is initialised.</summary>
    public Dictionary<string, Product> products = new Dictionary<string, Product>();

    /// <summary>The subscriptions that are running now, by product id.</summary>
    public Dictionary<string, SubscriptionInfo> subscriptions = new Dictionary<string, SubscriptionInfo>();

    IStoreController controller;

    public bool IsInitialized
    {
        get { return controller != null; }
    }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        if (IsInitialized)
            return;
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < InAppProducts.Length; i++)
        {
            builder.AddProduct(InAppProducts[i], GetProductType(i));
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Gold and diamond packs (0 to 13) can be bought again and again, 23 to 25 are the
    /// subscriptions, and everything else is bought once.
    /// </summary>
    static ProductType GetProductType(int index)
    {
        if (index <= (int)PluginManager.ProductId.Gold200000Pack)
            return ProductType.Consumable;
        if (index >= (int)PluginManager.ProductId.WeeklySubscription && index <= (int)PluginManager.ProductId.YearlySubscription)
            return ProductType.Subscription;
        return ProductType.NonConsumable;
    }

    /// <summary>Starts the store purchase of the product at this index of InAppProducts.</summary>
    public void BuyProduct(int index)
    {
        if (index < 0 || index >= InAppProducts.Length)
            return;
        if (!IsInitialized)
        {
            if (PluginManager.Instance)
                PluginManager.Instance.ShowToast("Store not available, please try again");
            InitializePurchasing();
            return;
        }
        controller.InitiatePurchase(controller.products.WithID(InAppProducts[index]));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        products.Clear();
        subscriptions.Clear();
        foreach (string id in InAppProducts)
        {
            Product product = controller.products.WithID(id);
            if (product == null)
                continue;
            products[id] = product;
            // The buy buttons read the price under the product id and show "BUY" until it is set.
            if (product.availableToPurchase)
                PlayerPrefs.SetString(id, product.metadata.localizedPriceString);
            UpdateSubscription(product);
        }
        PlayerPrefs.Save();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("In-app purchasing failed to initialise: " + error);
    }

    /// <summary>A product was paid for: its reward is given by its index in InAppProducts.</summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Product product = e.purchasedProduct;
        int index = Array.IndexOf(InAppProducts, product.definition.id);
        if (index < 0)
            return PurchaseProcessingResult.Complete;
        // The subscription's expiry must be known before RestorePurchases stores it.
        UpdateSubscription(product);
        if (product.definition.type == ProductType.NonConsumable && GameDataHandler.Instance && GameDataHandler.Instance.GameData != null
            && !GameDataHandler.Instance.GameData.PurchasedNonConsumableProducts.Contains(product.definition.id))
        {
            GameDataHandler.Instance.GameData.PurchasedNonConsumableProducts.Add(product.definition.id);
        }
        if (UnityAnalyticsHandler_CaltaVo.Instance)
            UnityAnalyticsHandler_CaltaVo.Instance.TrackPurchase(product);
        if (CrashlyticsHandler_CaltaVo.Instance)
            CrashlyticsHandler_CaltaVo.Instance.TrackPurchase(product);
        BridgeManager_Caltavo.Instance.RestorePurchases(index);
        // RestorePurchases sets some flags (no ads, subscription) straight on GameData.
        GameDataHandler.Instance.SaveGameData();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + (product != null ? product.definition.id : "unknown product") + " failed: " + failureReason);
        if (PluginManager.Instance)
            PluginManager.Instance.ShowToast(failureReason == PurchaseFailureReason.UserCancelled ? "Purchase Cancelled" : "Purchase Failed");
    }

    void UpdateSubscription(Product product)
    {
        if (product.definition.type != ProductType.Subscription || !product.hasReceipt)
            return;
        SubscriptionInfo info = new SubscriptionManager(product, null).getSubscriptionInfo();
        if (info.isSubscribed() == Result.True)
            subscriptions[product.definition.id] = info;
        else
            subscriptions.Remove(product.definition.id);
    }
}
