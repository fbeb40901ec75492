// Stand-in for the engine's in-app store (UnityEngine.Purchasing); no billing service can be had
// here. The store knows the products it was configured with and answers every purchase unpaid; a
// paid answer comes only from a test calling the listener's ProcessPurchase itself.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined,
        ProductUnavailable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public class Product
    {
    }

    public class PurchaseEventArgs
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly HashSet<string> productIds = new HashSet<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            productIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store(listener, builder);
            // OnInitialized is called before Initialize returns, whereas Unity's store initializes
            // asynchronously and calls back later.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            readonly ConfigurationBuilder builder;

            public Store(IStoreListener listener, ConfigurationBuilder builder)
            {
                this.listener = listener;
                this.builder = builder;
            }

            public void InitiatePurchase(string productId)
            {
                // No purchase flow is started and ProcessPurchase is never called; a configured id
                // fails as declined and any other id as unavailable.
                PurchaseFailureReason reason = builder.productIds.Contains(productId)
                    ? PurchaseFailureReason.PaymentDeclined
                    : PurchaseFailureReason.ProductUnavailable;
                listener.OnPurchaseFailed(new Product(), reason);
            }
        }
    }
}
