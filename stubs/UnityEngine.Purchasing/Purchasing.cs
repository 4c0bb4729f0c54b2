// Stand-in for the engine's in-app purchase package (UnityEngine.Purchasing): a billing service that
// answers unpaid. Initialize hands the listener the configured products; a purchase is declined unless
// code among the tests has set UnityPurchasing.paid.
using System;
using System.Collections;
using System.Collections.Generic;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { NoProductsAvailable }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string s in stores) byStore[s] = id; }
        internal string get(string store) { string id; return byStore.TryGetValue(store, out id) ? id : null; }
        IEnumerator IEnumerable.GetEnumerator() { return byStore.GetEnumerator(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        ConfigurationBuilder() { }
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.RemoveAll(p => p.id == id);
            // Only the Google Play ID is used as the store-specific ID, falling back to the
            // product ID, whatever the platform; Unity IAP picks the ID for the store in use.
            products.Add(new ProductDefinition(id, (storeIDs != null ? storeIDs.get(GooglePlay.Name) : null) ?? id));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        internal ProductDefinition(string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        internal ProductMetadata(string price) { localizedPriceString = price; }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get { return true; } }
        /// <summary>
        /// Every product gets the same placeholder price string here, not a localized price from
        /// the store.
        /// </summary>
        internal Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata("—"); }
    }

    public class ProductCollection
    {
        readonly List<Product> products;
        internal ProductCollection(List<Product> products) { this.products = products; }
        public Product WithID(string id) { return products.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : class;
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public static class UnityPurchasing
    {
        internal static bool paid;
        internal static StoreController controller;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialization completes at once inside this call, whereas Unity IAP reports
            // OnInitialized or OnInitializeFailed later, after the store has answered.
            if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            controller = new StoreController(listener, builder.products.ConvertAll(d => new Product(d)));
            listener.OnInitialized(controller, controller);
        }
    }

    internal class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal readonly IStoreListener listener;
        public ProductCollection products { get; private set; }

        internal StoreController(IStoreListener listener, List<Product> list) { this.listener = listener; products = new ProductCollection(list); }

        public void InitiatePurchase(Product product)
        {
            if (UnityPurchasing.paid) listener.ProcessPurchase(new PurchaseEventArgs(product));
            else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() where T : class { return this as T; }
        /// <summary>
        /// Reports success at once and replays no purchases, unlike Unity IAP, which sends restored
        /// purchases to ProcessPurchase.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) { if (callback != null) callback(true); }
    }
}
