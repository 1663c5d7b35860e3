// Stand-in for OpenIAB's Purchase and Inventory (namespace OnePF). A Purchase is read from the
// store's JSON for one purchase (keys sku, orderId, packageName, purchaseTime, token); the
// Inventory the OpenIAB stand-in answers holds no purchases.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace OnePF
{
	public class Purchase
	{
		public string Sku { get; private set; }
		public string OrderId { get; private set; }
		public string PackageName { get; private set; }
		public long PurchaseTime { get; private set; }
		public string Token { get; private set; }

		public Purchase(string json)
		{
			JObject o = JObject.Parse(json);
			Sku = (string)o["sku"] ?? string.Empty;
			OrderId = (string)o["orderId"] ?? string.Empty;
			PackageName = (string)o["packageName"] ?? string.Empty;
			PurchaseTime = (long?)o["purchaseTime"] ?? 0;
			Token = (string)o["token"] ?? string.Empty;
		}
	}

	public class Inventory
	{
		readonly List<Purchase> purchases = new List<Purchase>();

		public List<Purchase> GetAllPurchases()
		{
			return purchases;
		}
	}
}
