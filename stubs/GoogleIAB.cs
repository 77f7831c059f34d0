// Stand-in for the Google Play billing plug-in (billing is not rebuilt). It answers unpaid:
// it owns no purchase and lists no product unless a test's own call puts them in owned and products.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public class GoogleIAB
{
	public static List<GooglePurchase> owned = new List<GooglePurchase>();
	public static List<GoogleSkuInfo> products = new List<GoogleSkuInfo>();

	public static void init(string key)
	{
		Debug.Log("Billing started");
	}

	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(
			owned.FindAll(p => Array.IndexOf(skus, p.productId) >= 0),
			products.FindAll(p => Array.IndexOf(skus, p.productId) >= 0));
	}

	public static void consumeProduct(string productId)
	{
		GooglePurchase purchase = owned.Find(p => p.productId == productId);
		if(purchase == null)
		{
			GoogleIABManager.consumePurchaseFailedEvent?.Invoke(productId + " is not owned");
			return;
		}
		owned.Remove(purchase);
		GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(purchase);
	}
}
