using System;
using UnityEngine;

public class ShopButton : MenuButton
{
    [Serializable]
    public class ShopItem
    {
        public string remoteName;
    }

    public ShopItem shopItem = new ShopItem();
    public TextMesh priceText;

    /// <summary>
    /// Registers after ShopController.OnLevelWasLoaded has cleared the list, and shows the price
    /// already known for its product.
    /// </summary>
    void Start()
    {
        ShopController shop = SingletonBehaviour<ShopController>.instance;
        shop.shopButtons.Add(this);
        GoogleSkuInfo skuInfo = shop.skusArray.Find(sku => sku.productId == shopItem.remoteName);
        if (skuInfo != null)
            ChangePrice(skuInfo.price);
    }

    public void ChangePrice(string price)
    {
        priceText.text = price;
    }

    public override void OnTouch()
    {
        GoogleIAB.purchaseProduct(shopItem.remoteName);
    }
}
