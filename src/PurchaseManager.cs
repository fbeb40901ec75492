using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Listens to the store for the remove-ads product. The ad button calls BuyConsumable; the store's
/// paid answer raises OnPurchaseConsumable, which Gmain handles, and an unpaid one changes nothing.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The remove-ads product's store id, set in the scene.
    /// </summary>
    public string removeAdsId;

    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;

    IStoreController controller;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(removeAdsId, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyConsumable()
    {
        controller.InitiatePurchase(removeAdsId);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store not initialized: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        OnPurchaseConsumable?.Invoke(args);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase failed: " + failureReason);
    }
}
