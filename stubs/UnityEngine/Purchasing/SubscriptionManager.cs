// Stand-in for Unity IAP (UnityEngine.Purchasing): SubscriptionManager reads a subscription
// product's receipt into a SubscriptionInfo. Here the expiry is the purchase time plus the billing
// period from the store's price list; a product without a receipt is not subscribed.
using System;

namespace UnityEngine.Purchasing
{
    public enum Result
    {
        True,
        False,
        Unsupported
    }

    public class SubscriptionManager
    {
        readonly Product product;

        public SubscriptionManager(Product product, string intro_json)
        {
            this.product = product;
        }

        public SubscriptionInfo getSubscriptionInfo()
        {
            if (product.definition.type != ProductType.Subscription || !product.hasReceipt)
                return new SubscriptionInfo(false, DateTime.MinValue);
            return new SubscriptionInfo(true, product.purchaseDate.AddDays(product.subscriptionDays));
        }
    }

    public class SubscriptionInfo
    {
        readonly bool subscribed;
        readonly DateTime expireDate;

        internal SubscriptionInfo(bool subscribed, DateTime expireDate)
        {
            this.subscribed = subscribed;
            this.expireDate = expireDate;
        }

        public Result isSubscribed()
        {
            return subscribed && expireDate > DateTime.Now ? Result.True : Result.False;
        }

        public DateTime getExpireDate()
        {
            return expireDate;
        }
    }
}
