// Billing stand-in for Unity IAP (UnityEngine.Purchasing): there is no store here. Products are
// registered with their price, and every purchase is answered unpaid (declined).
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

    public interface IStoreListener
    {
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public string id;
        public ProductMetadata metadata;
    }

    public class ProductCollection
    {
        internal readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();
        public Product WithID(string id) => byId.TryGetValue(id, out var p) ? p : null;
    }

    public class StandInStore : IStoreController
    {
        readonly IStoreListener listener;

        public StandInStore(IStoreListener listener) => this.listener = listener;

        public ProductCollection products { get; } = new ProductCollection();

        public void AddProduct(string id, float price)
        {
            var text = "$" + price.ToString("0.00", CultureInfo.InvariantCulture);
            products.byId[id] = new Product { id = id, metadata = new ProductMetadata { localizedPriceString = text } };
        }

        public void InitiatePurchase(string productId)
        {
            var p = products.WithID(productId);
            listener.OnPurchaseFailed(p, p == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
        }
    }
}
