// Stand-in for Unity IAP (UnityEngine.Purchasing): the purchasing module, the configuration builder
// and UnityPurchasing.Initialize. There is no store to reach: the store's own price list is the
// data file data/StorePrices.json (read as the TextAsset "StorePrices"), and a product with no
// price there is not available. Initialising works; every purchase fails as unpaid
// (PaymentDeclined). Only a test's own call to UnityPurchasing.TestCompletePurchase makes one go
// through.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static StandardPurchasingModule instance;

        public static StandardPurchasingModule Instance()
        {
            if (instance == null)
                instance = new StandardPurchasingModule();
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static StoreController current;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StorePriceList prices = StorePriceList.Load();
            List<Product> products = new List<Product>();
            bool anyAvailable = false;
            foreach (ProductDefinition definition in builder.products)
            {
                Product product = new Product(definition);
                StorePrice price = prices.Find(definition.id);
                if (price != null)
                {
                    product.metadata = new ProductMetadata(
                        prices.currencySymbol + price.price.ToString("0.00", CultureInfo.InvariantCulture),
                        price.title, price.price, prices.isoCurrencyCode);
                    product.subscriptionDays = price.subscriptionDays;
                    product.availableToPurchase = true;
                    anyAvailable = true;
                }
                else
                {
                    product.metadata = new ProductMetadata(string.Empty, string.Empty, 0m, prices.isoCurrencyCode);
                }
                products.Add(product);
            }
            if (!anyAvailable)
            {
                Debug.Log("IAP: no products available");
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            current = new StoreController(listener, new ProductCollection(products));
            Debug.Log("IAP: store initialised with " + products.Count + " products");
            listener.OnInitialized(current, new ExtensionProvider());
        }

        /// <summary>
        /// Test hook, not part of Unity IAP: completes a paid purchase of the product in the store
        /// initialised last, so it gets a receipt and the listener's ProcessPurchase runs. Only a
        /// test calls this; the game's own purchases always fail as unpaid. False when no store is
        /// initialised or it has no such product.
        /// </summary>
        public static bool TestCompletePurchase(string productId)
        {
            if (current == null)
                return false;
            Product product = current.products.WithID(productId);
            if (product == null || !product.availableToPurchase)
                return false;
            product.purchaseDate = DateTime.Now;
            product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"TEST." + productId + "." + product.purchaseDate.Ticks + "\"}";
            Debug.Log("IAP: purchase of " + productId + " completed");
            current.listener.ProcessPurchase(new PurchaseEventArgs(product));
            return true;
        }

        class ExtensionProvider : IExtensionProvider
        {
        }

        class StoreController : IStoreController
        {
            internal readonly IStoreListener listener;

            public ProductCollection products { get; private set; }

            internal StoreController(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            /// <summary>No payment can be made here: the purchase fails as unpaid.</summary>
            public void InitiatePurchase(Product product)
            {
                if (product == null || !product.availableToPurchase)
                {
                    Debug.Log("IAP: product unavailable");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                Debug.Log("IAP: purchase of " + product.definition.id + " declined (not paid)");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }

    /// <summary>The store's price list, data/StorePrices.json.</summary>
    [Serializable]
    class StorePriceList
    {
        public string isoCurrencyCode = "USD";
        public string currencySymbol = "$";
        public List<StorePrice> products = new List<StorePrice>();

        internal static StorePriceList Load()
        {
            TextAsset asset = Resources.Load<TextAsset>("StorePrices");
            StorePriceList list = asset != null ? JsonUtility.FromJson<StorePriceList>(asset.text) : null;
            return list ?? new StorePriceList();
        }

        internal StorePrice Find(string id)
        {
            return products == null ? null : products.Find(p => p.id == id);
        }
    }

    [Serializable]
    class StorePrice
    {
        public string id;
        public string title;
        public decimal price;
        /// <summary>Billing period of a subscription, 0 for other products.</summary>
        public int subscriptionDays;
    }
}
