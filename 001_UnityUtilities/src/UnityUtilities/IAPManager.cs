/*
 * Wraps Unity IAP in a single instance that is both the product catalogue builder and the store's
 * listener. Initialize registers each product under its game id with its per-store ids and hands
 * the instance to UnityPurchasing. When the store answers, OnInitialized keeps the controller that
 * Purchase needs; until then, and for good if initialization fails, Purchase raises
 * OnPurchasingDisabled instead. Purchase results come back through the same instance and are
 * passed on as events.
 */
using System;
using UnityEngine.Purchasing;
using UnityUtilities.Models;

namespace UnityUtilities
{
    /// <summary>
    /// In-app purchases: registers the products with the store and raises the store's answers as
    /// events.
    /// </summary>
    public class IAPManager : IStoreListener
    {
        private IStoreController _controller;

        public event Action<PurchaseEventArgs> OnProcessPurchase;
        public event Action<Product, PurchaseFailureReason> OnPurchaseFailed;
        public event Action OnPurchasingDisabled;

        /// <summary>
        /// Private, so the only instance is the one Initialize creates.
        /// </summary>
        private IAPManager()
        {
        }

        public static IAPManager Instance { get; private set; }

        /// <summary>
        /// Only the first call takes effect. Purchases are disabled until the store reports that
        /// it is initialised.
        /// </summary>
        public static void Initialize(IAPSettings settings)
        {
            if (Instance != null)
            {
                return;
            }
            Instance = new IAPManager();
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (var product in settings.Products)
            {
                // Each entry pairs a store-specific product id with a store name; Id is the game's
                // own key, the one later passed to Purchase.
                builder.AddProduct(product.Id, product.Type, new IDs
                {
                    { product.GooglePlayProductId, GooglePlay.Name },
                    { product.AmazonProductId, AmazonApps.Name },
                    { product.IosStoreProductId, AppleAppStore.Name },
                    { product.WindowsStoreProductId, WindowsStore.Name },
                });
            }
            UnityPurchasing.Initialize(Instance, builder);
        }

        public void Purchase(string productId, string payload)
        {
            if (_controller == null)
            {
                if (OnPurchasingDisabled != null)
                {
                    OnPurchasingDisabled();
                }
                return;
            }
            _controller.InitiatePurchase(productId, payload);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            _controller = controller;
        }

        // Purchases stay disabled.
        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            if (OnProcessPurchase != null)
            {
                OnProcessPurchase(e);
            }
            // Reports every purchase as complete to the store, whether or not any handler is
            // subscribed to OnProcessPurchase.
            return PurchaseProcessingResult.Complete;
        }

        /// <summary>
        /// Implemented explicitly because the public event has the same name; the store calls this
        /// method and subscribers see the event.
        /// </summary>
        void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            if (OnPurchaseFailed != null)
            {
                OnPurchaseFailed(product, reason);
            }
        }
    }
}
