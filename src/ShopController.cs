/*
 * Runs Google Play in-app billing for the shop as a single persistent object. Awake seeds
 * skusArray with placeholder sku data from the current product table, subscribes to billing events
 * and starts billing. Start then queries the inventory for those product ids. A successful
 * purchase records the product id, asks the store to consume it and reports revenue. The
 * consume-succeeded event grants the rewards through OnConsumeMethods.Consume, and inventory
 * results replace skusArray and push store prices into the registered shop buttons.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using Shop;

public class ShopController: SingletonBehaviour<ShopController> {
	
	public System.Action OnAnyPurchace;
	/// <summary>
	/// Static, so the guard holds across scene loads: only the first instance initialises and
	/// subscribes, and later copies destroy themselves.
	/// </summary>
	private static bool objectCreated = false;

	public bool debugMode = false;
	public bool forcePromotionAll = false;
	
	#region GoogleSkuDataFromGoogle
	/// <summary>
	/// Persisted in PlayerPrefs with the default "none". PurchaseSuccesful and DebugConsume set it
	/// before rewards are granted, because Perform reads it when sending the health purchase event.
	/// </summary>
	public string last_bought_item {
		get { return PlayerPrefs.GetString("last_bought_item", "none"); }
		set { PlayerPrefs.SetString("last_bought_item", value); }
	}
	public List<ShopButton> shopButtons = new List<ShopButton>();
	public List<GoogleSkuInfo> skusArray = new List<GoogleSkuInfo>();
	public static float  Price(bool _returnPrice, float priceAndroid, float priceIOS,  System.Action del){
			if(_returnPrice) return priceAndroid;
			del();
			return 0;
	}
	
	public void AddToSkuArray(Dictionary <string,ShopEntry> dictionary){
		foreach(var i in dictionary.Keys){
			ShopEntry entry = dictionary[i];
			// Builds a placeholder sku from local data, with a zero micros string and currency
			// "NONE". It stays until a successful inventory query replaces the whole list.
			Dictionary<string, object> sku = new Dictionary<string, object>
			{
				{ "title",entry.title},
				{ "price", entry.price.dolar},
				{ "type", "inapp" },
				{ "description", "_" },
				{ "productId", i },
				{ "price_currency_code", "NONE"},
				{ "price_amount_micros",  "0000000000"}
			};
			skusArray.Add(new GoogleSkuInfo(sku));
		}
	}
	#endregion
	
	private void Awake() {

		if(!objectCreated)			
			{	
				objectCreated = true;
				instance_ = this;
				DontDestroyOnLoad(gameObject);

				debugMode = SingletonBehaviour<DebugManager>.instance.shop_debug;

				AddToSkuArray(ShopDictionaries.shopDictionary_ForCurrentVersion);
			}
		else
			{
				// Returning before the subscriptions keeps each billing event bound to a single
				// handler.
				DestroyImmediate(gameObject);
				return;
			}
		GoogleIABManager.purchaseSucceededEvent += PurchaseSuccesful;
		GoogleIABManager.purchaseFailedEvent += PurchaseFailed;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += GoogleIABpurchaseCompleteAwaitingVerificationEvent;  
		GoogleIABManager.consumePurchaseSucceededEvent += ConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent += GoogleIABconsumePurchaseFailedEvent;
		GoogleIABManager.billingSupportedEvent += GoogleIABillingSupported;
		GoogleIABManager.billingNotSupportedEvent += GoogleIABillingNotSupported;
		GoogleIABManager.queryInventorySucceededEvent += GoogleIABQueryInventorySucceed;
		GoogleIABManager.queryInventoryFailedEvent += GoogleIABQueryInventoryFailed;

		GoogleIAB.setAutoVerifySignatures(true);
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	private void Start() {
		GoogleIAB.queryInventory(ShopDictionaries.shopDictionary_ForCurrentVersion.Keys.ToArray());
	}
	
	private void GoogleIABillingSupported() {
		Debug.Log("GoogleIAB: Billing supported");
	}
	
	private void GoogleIABillingNotSupported(string error) {
		Debug.Log("GoogleIAB: Billing not supported => " + error);
	}
	
	/// <summary>
	/// Event: InventoryQuerySucceed
	/// </summary>
	/// <param name="googlePurchase">Purchases.</param>
	/// <param name="googleSkuInfo">Skus.</param>
	private void GoogleIABQueryInventorySucceed(List<GooglePurchase> googlePurchase, List<GoogleSkuInfo> googleSkuInfo) {
		Debug.Log("GoogleIAB: Query inventory succeed");
		Debug.Log("Pruchases: " + googlePurchase.Count + " Skuses: "+ googleSkuInfo.Count);
		
		// Purchases still in the Purchased state are owned but not yet consumed. Consuming them
		// raises consumePurchaseSucceededEvent, which grants their rewards through Consume.
		if(googlePurchase.Count > 0)
		{
			List<string> consumeProductsArray = new List<string>(); 
			
			foreach (GooglePurchase p in googlePurchase)
			{
				if(p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased){
					consumeProductsArray.Add(p.productId);
				}
			}
			if(consumeProductsArray.Count > 0)
				GoogleIAB.consumeProducts(consumeProductsArray.ToArray());
		}
		// Store sku data replaces the placeholders, so later lookups read real micros and currency
		// codes.
		skusArray = googleSkuInfo;
		
		UpdatePrices();
	}
	
	private void GoogleIABQueryInventoryFailed(string error) {
		Debug.Log("GoogleIAB: Query inventory failed => " + error);
	}
	
	private void GoogleIABconsumePurchaseFailedEvent(string error) {
		Debug.Log("GoogleIAB: Consume error: " + error);
	}

	private void GoogleIABpurchaseCompleteAwaitingVerificationEvent(string info, string token) {
		Debug.Log("GoogleIABpurchaseCompleteAwaitingVerificationEvent");
		Debug.Log(info);
		Debug.Log(token);
		
	}
	
	private void ConsumePurchaseSucceeded(GooglePurchase trans)
	{
		Debug.Log("Consume succeeded " + trans.productId);
		Shop.OnConsumeMethods.Consume(trans.productId);
	}
	
	private void PurchaseFailed(string error)
	{
		Debug.Log("Purchase failed: " + error);
	}

	 
	private void PurchaseSuccesful(GooglePurchase trans)
	{
		
		string buyedItemName = trans.productId;
		last_bought_item = buyedItemName;

		Debug.Log("Bought: " + trans.productId);
		
		// Rewards are not granted here; they come when the consume succeeds and
		// ConsumePurchaseSucceeded runs.
		GoogleIAB.consumeProduct(trans.productId);
		GoogleSkuInfo skuInfo = skusArray.Find( i => i.productId == trans.productId);
		
		string priceCurrencyCode = "USD";
		// The table's dollar price serves as the revenue amount if the store micros do not parse.
		double pricePureAmountUnknownCurrency = ShopDictionaries.shopDictionary_ForCurrentVersion[trans.productId].price.dolar_d;
		
		if(skuInfo.orginalJson.ContainsKey("price_amount_micros"))
			{
						string price_amount_micros = skuInfo.orginalJson["price_amount_micros"].ToString();
						// Inserting a point six digits from the end turns micros into units. For
						// example, "990000" becomes ".990000", which parses as 0.99, and "1990000"
						// becomes "1.990000".
						price_amount_micros = skuInfo.orginalJson["price_amount_micros"].ToString().Insert(price_amount_micros.Length - 6, ".");
						
						if(double.TryParse(price_amount_micros, out pricePureAmountUnknownCurrency))
						{
							priceCurrencyCode = skuInfo.priceCurrencyCode;
						}
						priceCurrencyCode = skuInfo.priceCurrencyCode;
			}
		
		string  json = trans.originalJson.ToString();
		  
		// A receipt shorter than five characters ends the method before any revenue reporting.
		if (json.Length < 5)
				return;
		
		if(DebugManager.SWRVE_ON && SingletonBehaviour<DebugManager>.instance.sending_to_swrve_revenueInfo){
			SwrveComponent.Instance.SDK.IapGooglePlay(productId_:trans.productId, price_:pricePureAmountUnknownCurrency, currency_:priceCurrencyCode, json_:trans.originalJson.ToString(), signature_: trans.signature);
			SWRVE_EventsManager.instance.CompletePurchase(trans.productId);
		}
		
		
		// Parses the micros again for the tracking call, so the store amount overwrites the
		// earlier value whenever it parses.
		string price_amount_micros2 = skuInfo.orginalJson["price_amount_micros"].ToString();
					price_amount_micros2 = price_amount_micros2.Insert(price_amount_micros2.Length - 6, ".");
					double.TryParse(price_amount_micros2, out pricePureAmountUnknownCurrency);
		
		MATItem[] items = new MATItem[1];
		items[0].attribute1 = trans.productId;
		items[0].attribute2 = "1";
		items[0].attribute3 = skuInfo.price;
		items[0].attribute4 = skuInfo.priceAmountMicros;
		MATBinding.MeasureActionWithEventItems("932896994", items, 1, trans.productId.ToString(), pricePureAmountUnknownCurrency, "USD", 0, null, null);
	}



	void UpdatePrices(){
		
		if(shopButtons.Count>0)
		{
			Debug.Log("Update price");
			foreach(var skuInfo in skusArray)
			{
				// Buttons match skus by comparing shopItem.remoteName with productId, and each
				// match shows the store's formatted price string.
				var filteredShopButtons = shopButtons.Where(i => i.shopItem.remoteName == skuInfo.productId).ToArray();
				
				if(filteredShopButtons.Length > 0){
					foreach(var b in filteredShopButtons){
						b.ChangePrice(skuInfo.price);
					}
				}
			}
		}

		else
			{
				Debug.Log("Update prices failed, no buttons");
			}
	}
	
	//debug only
	public void DebugConsume(string productId)
	{
		// Follows the purchase path without the store: it sets last_bought_item, then grants the
		// rewards directly.
		last_bought_item = productId;
		OnConsumeMethods.Consume(productId);
	}
	
	private void OnLevelWasLoaded(int level) {
		// Buttons from the previous scene are dropped on each load, so the list holds only those
		// added since.
		shopButtons.Clear();
		if(skusArray.Count > 0) UpdatePrices();
	}

	private delegate float FloatDelBool(bool _bool);
	private delegate float onPurchaceDelegate(bool _bool, float price, System.Action del);
}
