// Stands in for the Google Play billing plugin's event hub (GoogleIABManager).
using System;
using System.Collections.Generic;

/// <summary>
/// These events are raised at once, inside the GoogleIAB call that causes them and before that call
/// returns; the real plugin raises them later, from messages its native side sends back.
/// </summary>
public static class GoogleIABManager
{
    // Raised only by a store that is available.
#pragma warning disable 0067
    public static event Action billingSupportedEvent;
    public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
#pragma warning restore 0067
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingNotSupported(string error)
    {
        if (billingNotSupportedEvent != null) billingNotSupportedEvent(error);
    }

    internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
    }

    internal static void QueryInventoryFailed(string error)
    {
        if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error);
    }

    internal static void PurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
    }

    internal static void PurchaseFailed(string error)
    {
        if (purchaseFailedEvent != null) purchaseFailedEvent(error);
    }

    internal static void ConsumeSucceeded(GooglePurchase purchase)
    {
        if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
    }

    internal static void ConsumeFailed(string error)
    {
        if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
    }
}
