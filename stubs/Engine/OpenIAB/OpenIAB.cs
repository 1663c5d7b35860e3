// Stand-in for the OpenIAB in-app billing plug-in (namespace OnePF): OpenIAB, OpenIAB_Android,
// Options, OptionsVerifyMode. There is no store on this machine: init answers billing not
// supported, every purchase answers unpaid (purchaseFailedEvent), the inventory is empty,
// nothing is restored and no purchase can be consumed. Answers come through
// OpenIABEventManager on a later frame, as a store's replies do.
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode
	{
		VERIFY_SKIP
	}

	public class Options
	{
		public bool checkInventory;
		public string[] prefferedStoreNames = new string[0];
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIAB
	{
		// Store-specific product ids: with no store there is nothing to map them to.
		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void init(Options options)
		{
			OpenIABEventManager.Answer(() => OpenIABEventManager.RaiseBillingNotSupported("billing not supported: no store on this machine"));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			OpenIABEventManager.Answer(() => OpenIABEventManager.RaisePurchaseFailed("unpaid: " + sku));
		}

		public static void queryInventory()
		{
			OpenIABEventManager.Answer(() => OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory()));
		}

		public static void restoreTransactions()
		{
		}

		public static void consumeProduct(Purchase purchase)
		{
			OpenIABEventManager.Answer(() => OpenIABEventManager.RaiseConsumePurchaseFailed("unpaid: " + purchase.Sku + " was not bought"));
		}
	}
}
