// Stands in for the Google Play billing plugin (GoogleIAB). The store here is unavailable and
// nothing is paid: every call answers through the failure events of GoogleIABManager. Only a
// test's own RecordPurchaseForTest makes purchase, inventory and consume answer with that purchase.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class GoogleIAB
{
    private static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
    private static readonly List<GoogleSkuInfo> ownedSkus = new List<GoogleSkuInfo>();

    public static void setAutoVerifySignatures(bool verify)
    {
        Debug.Log("GoogleIAB.setAutoVerifySignatures(" + verify + ")");
    }

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB.init");
        GoogleIABManager.BillingNotSupported("billing service unavailable");
    }

    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB.queryInventory(" + string.Join(",", skus) + ")");
        if (owned.Count == 0)
            GoogleIABManager.QueryInventoryFailed("billing service unavailable");
        else
            GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(owned), new List<GoogleSkuInfo>(ownedSkus));
    }

    public static void purchaseProduct(string sku, string developerPayload = "")
    {
        Debug.Log("GoogleIAB.purchaseProduct(" + sku + ")");
        GooglePurchase purchase = owned.Find(p => p.productId == sku);
        if (purchase == null)
            GoogleIABManager.PurchaseFailed("billing service unavailable: " + sku + " not bought");
        else
            GoogleIABManager.PurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        Debug.Log("GoogleIAB.consumeProduct(" + sku + ")");
        int index = owned.FindIndex(p => p.productId == sku);
        if (index < 0)
        {
            GoogleIABManager.ConsumeFailed(sku + " is not owned");
            return;
        }
        GooglePurchase purchase = owned[index];
        owned.RemoveAt(index);
        ownedSkus.RemoveAt(index);
        GoogleIABManager.ConsumeSucceeded(purchase);
    }

    public static void consumeProducts(string[] skus)
    {
        foreach (string sku in skus)
            consumeProduct(sku);
    }

    // Test only: the store takes this product as bought at this price, until it is consumed.
    public static GooglePurchase RecordPurchaseForTest(string productId, double priceUsd = 0.99)
    {
        GooglePurchase purchase = new GooglePurchase(productId);
        owned.Add(purchase);
        ownedSkus.Add(new GoogleSkuInfo(new Dictionary<string, object>
        {
            { "productId", productId },
            { "price", "$" + priceUsd.ToString("F2", CultureInfo.InvariantCulture) },
            { "price_currency_code", "USD" },
            { "price_amount_micros", ((long)System.Math.Round(priceUsd * 1000000)).ToString(CultureInfo.InvariantCulture) }
        }));
        return purchase;
    }
}
