// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers every purchase unpaid.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
    }

    public class Product
    {
        public Product(ProductDefinition definition, string transactionID) { this.definition = definition; this.transactionID = transactionID; }
        public ProductDefinition definition { get; private set; }
        public string transactionID { get; private set; }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreController { void InitiatePurchase(string productId, string payload); }
    public interface IExtensionProvider { }
    public interface IPurchasingModule { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AmazonApps { public const string Name = "AmazonApps"; }
    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class WindowsStore { public const string Name = "WindowsStore"; }

    public class IDs : IEnumerable
    {
        internal readonly List<KeyValuePair<string, string>> ids = new List<KeyValuePair<string, string>>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) ids.Add(new KeyValuePair<string, string>(s, id)); }
        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }

        // The platform store (GooglePlay) id, else the first registered.
        internal string For(string id)
        {
            foreach (var p in ids) if (p.Key == GooglePlay.Name) return p.Value;
            return ids.Count > 0 ? ids[0].Value : id;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly Dictionary<string, ProductDefinition> products = new Dictionary<string, ProductDefinition>();
        /// <summary>
        /// The module is ignored in this stub, which returns a fresh builder on each call.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products[id] = new ProductDefinition(id, storeIDs == null ? id : storeIDs.For(id), type);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore.Controller(listener, builder.products);
            // Initialization always succeeds, on the next tick, and OnInitializeFailed is never
            // called; Unity IAP contacts the real stores and can fail.
            StandInClock.After(0, () => { StandInStore.current = store; listener.OnInitialized(store, store); });
        }
    }

    // The store's answers, and the test hook that alone can complete a purchase.
    public static class StandInStore
    {
        internal static Controller current;

        internal class Controller : IStoreController, IExtensionProvider
        {
            internal readonly IStoreListener listener;
            readonly Dictionary<string, ProductDefinition> products;
            internal Controller(IStoreListener l, Dictionary<string, ProductDefinition> p) { listener = l; products = p; }

            internal Product Get(string id, string transactionId)
            {
                ProductDefinition d;
                return new Product(products.TryGetValue(id, out d) ? d : new ProductDefinition(id, id, ProductType.Consumable), transactionId);
            }

            public void InitiatePurchase(string productId, string payload)
            {
                Console.WriteLine("[IAP] InitiatePurchase " + productId + ": declined (stand-in store takes no payment)");
                var reason = products.ContainsKey(productId) ? PurchaseFailureReason.PaymentDeclined : PurchaseFailureReason.ProductUnavailable;
                StandInClock.After(0, () => listener.OnPurchaseFailed(Get(productId, null), reason));
            }
        }

        /// <summary>
        /// Not part of Unity IAP: it delivers a purchase straight to the listener without
        /// InitiatePurchase. It works only after initialization has completed, because current is
        /// set in Initialize's delayed callback. An id that is not in the catalogue gets a
        /// consumable definition.
        /// </summary>
        public static void ProcessPurchase(string productId, string transactionId)
        {
            current.listener.ProcessPurchase(new PurchaseEventArgs(current.Get(productId, transactionId)));
        }
    }
}
