// Stand-in for OpenIAB billing (OnePF): no store is reached, and it answers as a store where nothing
// is paid: purchases fail, the inventory owns nothing, nothing can be consumed. The events are
// plain static delegate fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public enum OptionsVerifyMode { VERIFY_SKIP }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Purchase
	{
		public string Sku;
	}

	public class Inventory
	{
		readonly List<Purchase> purchases;
		public Inventory(params Purchase[] owned) { purchases = owned.ToList(); }
		public Purchase GetPurchase(string sku) => purchases.FirstOrDefault(p => p.Sku == sku);
		public List<Purchase> GetAllPurchases() => purchases;
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<Purchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
	}

	public static class OpenIAB
	{
		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options) => OpenIABEventManager.billingSupportedEvent?.Invoke();

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Console.WriteLine("Store: " + sku + " not paid");
			OpenIABEventManager.purchaseFailedEvent?.Invoke(1, "not paid");
		}

		public static void queryInventory(string[] skus) => OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory());

		public static void consumeProduct(Purchase purchase)
		{
			Console.WriteLine("Store: nothing owned to consume");
			OpenIABEventManager.consumePurchaseFailedEvent?.Invoke("nothing owned");
		}
	}
}
