// Stands in for the Google Play billing plugin's product details (GoogleSkuInfo).
using System.Collections.Generic;

public class GoogleSkuInfo
{
    public string productId;
    public string price;
    public string priceCurrencyCode;
    public string priceAmountMicros;
    public Dictionary<string, object> orginalJson;

    public GoogleSkuInfo(Dictionary<string, object> json)
    {
        orginalJson = json;
        productId = Read("productId");
        price = Read("price");
        priceCurrencyCode = Read("price_currency_code");
        priceAmountMicros = Read("price_amount_micros");
    }

    private string Read(string key)
    {
        object value;
        return orginalJson.TryGetValue(key, out value) && value != null ? value.ToString() : null;
    }
}
