// Stand-in for in-app billing (UnityEngine.Purchasing): the products added to the builder are the
// store's products, and the store answers unpaid: every purchase ends in OnPurchaseFailed with a
// declined payment. Nothing here completes a purchase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public sealed class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public sealed class Product
    {
        public Product(ProductDefinition definition) => this.definition = definition;

        public ProductDefinition definition { get; }
        /// <summary>
        /// These are fixed values: every product reads as on sale and as never owned, whereas the
        /// real store reports them from its product data and receipts.
        /// </summary>
        public bool availableToPurchase => true;
        public bool hasReceipt => false;
    }

    public sealed class ProductCollection
    {
        readonly List<Product> all;

        internal ProductCollection(List<Product> all) => this.all = all;

        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public sealed class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;

        public Product purchasedProduct { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public sealed class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                byStore[store] = id;
            }
        }

        internal string For(string store, string fallback) => byStore.TryGetValue(store, out string id) ? id : fallback;

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => byStore.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public sealed class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        // The device's store is Google Play, so its id is the store-specific one.
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new Product(new ProductDefinition(id, storeIDs.For(GooglePlay.Name, id), type)));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public IStoreListener listener;

            public ProductCollection products { get; set; }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("[Billing] purchase of " + product.definition.storeSpecificId + " declined: not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

            /// <summary>
            /// Reports success at once and replays nothing, unlike the real Apple extension, which
            /// sends restored purchases to ProcessPurchase.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => callback(true);
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener, products = new ProductCollection(builder.products) };
            // The listener hears OnInitialized before Initialize returns; in Unity, IAP
            // initialization finishes later, asynchronously.
            listener.OnInitialized(store, store);
        }
    }
}
