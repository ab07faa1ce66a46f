// Stand-in for Unity IAP (UnityEngine.Purchasing): products, their definitions and store metadata,
// and the enums and event arguments the store hands to an IStoreListener. Only what src uses.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        UserCancelled,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    /// <summary>What the store says about a product: its price in the player's currency.</summary>
    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public decimal localizedPrice { get; private set; }
        public string isoCurrencyCode { get; private set; }

        public ProductMetadata(string priceString, string title, decimal price, string currencyCode)
        {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedPrice = price;
            isoCurrencyCode = currencyCode;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; internal set; }
        /// <summary>False when the store has no such product (no price for it).</summary>
        public bool availableToPurchase { get; internal set; }
        /// <summary>True only once a purchase of it went through (in this stand-in: a test's hook).</summary>
        public bool hasReceipt { get { return receipt != null; } }
        public string receipt { get; internal set; }

        /// <summary>Stand-in only: when the paid purchase went through, for subscription expiry.</summary>
        internal System.DateTime purchaseDate;
        internal int subscriptionDays;

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class ProductCollection
    {
        readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        internal ProductCollection(List<Product> products)
        {
            foreach (Product p in products)
                byId[p.definition.id] = p;
        }

        /// <summary>Null when no product has that id.</summary>
        public Product WithID(string id)
        {
            Product p;
            return id != null && byId.TryGetValue(id, out p) ? p : null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }
}
