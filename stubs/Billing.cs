// Stand-in for the Android in-app billing plugin; no store is here. Connect succeeds, the details list
// the game's two products and what the store holds, and Purchase answers unpaid. The store holds a
// purchase only when a test's own call to Buy puts it there. Answers come on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BillingResult
{
	public int Response;
	public string Message;
	public GooglePurchaseTemplate Purchase;

	public bool IsSuccess => Response == 0;
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU, Title, OriginalJson, LocalizedPrice = "", PriceCurrencyCode = "";
	public bool IsOpen;
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
	internal List<string> purchases = new List<string>();

	public bool IsProductPurchased(string sku)
	{
		return purchases.Contains(sku);
	}
}

public class AndroidInAppPurchaseManager
{
	static AndroidInAppPurchaseManager client;

	public static event Action<BillingResult> ActionProductPurchased, ActionBillingSetupFinished, ActionRetrieveProducsFinished;

	static AndroidInAppPurchaseManager()
	{
		Engine.Resetting += () =>
		{
			client = null;
			ActionProductPurchased = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null;
		};
	}

	public static AndroidInAppPurchaseManager Client => client ??= new AndroidInAppPurchaseManager();

	public AndroidInventory Inventory = new AndroidInventory();

	public void Connect()
	{
		Debug.Log("Billing: connecting");
		Engine.Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult { Message = "connected" }));
	}

	public void RetrieveProducDetails()
	{
		Debug.Log("Billing: retrieving products");
		Engine.Later(() =>
		{
			Inventory.Products.Clear();
			foreach (string sku in new[] { "iap_unlock_all", "iap_unlock_allveh" })
			{
				Inventory.Products.Add(new GoogleProductTemplate { SKU = sku, Title = sku, OriginalJson = "{\"productId\":\"" + sku + "\"}" });
			}
			ActionRetrieveProducsFinished?.Invoke(new BillingResult { Message = "products retrieved" });
		});
	}

	public void Purchase(string sku)
	{
		Debug.Log("Billing: purchase of " + sku + " asked");
		Engine.Later(() => ActionProductPurchased?.Invoke(new BillingResult { Response = 1, Message = "unpaid, no store here" }));
	}

	// For tests alone: the store completes a paid purchase of sku and holds it from then on.
	public void Buy(string sku)
	{
		Inventory.purchases.Add(sku);
		Engine.Later(() => ActionProductPurchased?.Invoke(new BillingResult { Message = "paid", Purchase = new GooglePurchaseTemplate { SKU = sku } }));
	}
}
