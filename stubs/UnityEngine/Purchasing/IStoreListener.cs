// Stand-in for Unity IAP (UnityEngine.Purchasing): the listener a game hands to
// UnityPurchasing.Initialize, and the controller and extensions the store hands back.
namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    /// <summary>Platform extensions (Apple, Google); nothing of them is used.</summary>
    public interface IExtensionProvider
    {
    }
}
