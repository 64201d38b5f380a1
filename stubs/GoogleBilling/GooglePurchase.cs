// Stands in for the Google Play billing plugin's purchase record (GooglePurchase).
public class GooglePurchase
{
    public enum GooglePurchaseState
    {
        Purchased
    }

    public string productId;
    public GooglePurchaseState purchaseState;
    public string originalJson;
    public string signature;

    public GooglePurchase(string productId)
    {
        this.productId = productId;
        purchaseState = GooglePurchaseState.Purchased;
        originalJson = "{\"productId\":\"" + productId + "\",\"purchaseState\":0}";
        signature = "";
    }
}
