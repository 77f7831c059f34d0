/*
 * Handles Google Play in-app billing. Start initialises the billing plugin, subscribes handlers to
 * its events and, five seconds later, queries the inventory for the eight SKUs in allSkus. A
 * successful query caches the SKU list in storeProducts, saves each product's price string in
 * PlayerPrefs under its product ID, and consumes every owned purchase. Purchase success and
 * consume success both map a product ID, by its index in allSkus, to a reward in PlayerPrefs: a
 * no-ads flag, cash added to TotalMoney, a level unlock value or eight train flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

	/// <summary>
	/// Null until the first successful inventory query.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
		
	public static string pricesArrayKey = "pricesArrayKey";
	/// <summary>
	/// Order matters: the reward handlers match product IDs by index, so 0 is no-ads, 1 to 5 are
	/// cash packs, 6 unlocks levels and 7 unlocks trains.
	/// </summary>
	public static string [] allSkus = new string[] { "com.valnomex.indiantrainsimulator3d.removeads", "com.valnomex.indiantrainsimulator3d.30kcash",
		"com.valnomex.indiantrainsimulator3d.60kcash",
		"com.valnomex.indiantrainsimulator3d.90kcash",
		"com.valnomex.indiantrainsimulator3d.150kcash",
		"com.valnomex.indiantrainsimulator3d.300kcash","com.valnomex.indiantrainsimulator3d.unlockalllevels", "com.valnomex.indiantrainsimulator3d.unlockalltrains"};

	public static List<string> prices = new List<string>();


	void Start () 
	{
		// Writes the same three-item array under pricesArrayKey on every start.
		string [] pricescheck = new string[3] {"1","2","3"};
		PlayerPrefsX.SetStringArray(pricesArrayKey,pricescheck);
		var key = "your public key from the Android developer portal here";
		key="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		// The inventory query runs five seconds after init rather than immediately; Invoke calls
		// it by name, so renaming initQueryInventory stops the query.
		Invoke ("initQueryInventory", 5f);

	}

	void initQueryInventory()
	{
		GoogleIAB.queryInventory( allSkus );

	}
	void billingSupportedEvent()
	{
		Debug.Log( "Renlatia billingSupportedEvent");
		
	}


	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Renlatia billingNotSupportedEvent: " + error );
	}


	void purchaseSucceededEvent( GooglePurchase purchase )

	{
		Debug.Log( "Renlatia purchased Item=" + purchase.productId);
		// Example: a purchase of allSkus[2] reads TotalMoney, which is 0 if never set, and writes
		// back that value plus 60000.
		if(purchase.productId==allSkus[0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[1])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+30000);	
		}
		else if(purchase.productId==allSkus[2])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+60000);	
		}
		else if(purchase.productId==allSkus[3])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+90000);	
		}
		else if(purchase.productId==allSkus[4])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+150000);	
		}
		else if(purchase.productId==allSkus[5])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+300000);	
		}
		else if(purchase.productId==allSkus[6])
		{
			// Stores a fixed 10 rather than adding to any earlier value.
			PlayerPrefs.SetInt("unlockLevels",10);
			
		}
		else if(purchase.productId==allSkus[7])
		{
			PlayerPrefs.SetInt("train1",1);
			PlayerPrefs.SetInt("train2",1);
			PlayerPrefs.SetInt("train3",1);
			PlayerPrefs.SetInt("train4",1);
			PlayerPrefs.SetInt("train5",1);
			PlayerPrefs.SetInt("train6",1);
			PlayerPrefs.SetInt("train7",1);
			PlayerPrefs.SetInt("train8",1);

		}
			else
		{
			// Only product IDs that match none of the eight entries in allSkus reach this consume
			// call.
			GoogleIAB.consumeProduct(purchase.productId);
		}

	}


	void purchaseFailedEvent( string error, int response )
		{
				Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
				// Querying again lets owned items come back through queryInventorySucceededEvent,
				// which consumes them.
				GoogleIAB.queryInventory( allSkus );
		}


void queryInventoryFailedEvent( string error )
		{

		}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
			storeProducts = skus;
			
			foreach(GooglePurchase GP in purchases)
			{
			Debug.Log( "Renlatia found owned Item Warning..###" + GP.productId);
				// When the consume succeeds, consumePurchaseSucceededEvent grants the reward for
				// this product ID.
				GoogleIAB.consumeProduct(GP.productId);
			}
			foreach(GoogleSkuInfo GSI in skus)
			{
				// Prices are keyed by the product ID itself, so a price can be read back with
				// PlayerPrefs.GetString and the SKU string.
				PlayerPrefs.SetString(GSI.productId, GSI.price);
			Debug.Log ("-- Found items prices " + PlayerPrefs.GetString(GSI.productId)+ " " + GSI.productId);
			}
		
	}



	/// <summary>
	/// Applies the same index-to-reward mapping as purchaseSucceededEvent but has no final else, so
	/// an unknown ID grants nothing here.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		if(purchase.productId==allSkus[0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[1])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+30000);	
		}
		else if(purchase.productId==allSkus[2])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+60000);	
		}
		else if(purchase.productId==allSkus[3])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+90000);	
		}
		else if(purchase.productId==allSkus[4])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+150000);	
		}
		else if(purchase.productId==allSkus[5])
		{
			int setTotalcash;
			setTotalcash=PlayerPrefs.GetInt("TotalMoney");
			PlayerPrefs.SetInt("TotalMoney",setTotalcash+300000);	
		}
		else if(purchase.productId==allSkus[6])
		{
			PlayerPrefs.SetInt("unlockLevels",10);
			
		}
		else if(purchase.productId==allSkus[7])
		{
			PlayerPrefs.SetInt("train1",1);
			PlayerPrefs.SetInt("train2",1);
			PlayerPrefs.SetInt("train3",1);
			PlayerPrefs.SetInt("train4",1);
			PlayerPrefs.SetInt("train5",1);
			PlayerPrefs.SetInt("train6",1);
			PlayerPrefs.SetInt("train7",1);
			PlayerPrefs.SetInt("train8",1);
			
		}

		if (Application.loadedLevelName == "InGame") {
		} else if (Application.loadedLevelName == "LevelSelection") {
		}
	}
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}

}
