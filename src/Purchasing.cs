using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Registers the purchasable characters with the store and buys them.
/// </summary>
public class Purchasing : MonoBehaviour, IStoreListener
{
    public static IStoreController m_StoreController;
    public CharacterSet characterSet;

    void Start()
    {
        var store = new StandInStore(this);
        foreach (var c in characterSet.Items.FindAll(f => f.purchasable))
        {
            store.AddProduct(c.id, c.price);
        }
        m_StoreController = store;
    }

    public void BuyProduct(string productId)
    {
        m_StoreController.InitiatePurchase(productId);
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + reason);
    }
}
