// Stands in for the in-app purchase SDK: no store can be reached here, so every purchase
// answers unpaid.
using UnityEngine;

public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
	public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
	{
		Debug.Log("Purchase stand-in: no store, " + sku + " unpaid");
		listener.PurchaseFailed(sku);
	}
}
