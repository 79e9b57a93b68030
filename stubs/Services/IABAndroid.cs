// Stand-in for Google Play in-app billing. It answers unpaid: every purchase fails, unless a test's own
// call has set paid. The result goes to the delegates that the game's listener assigns.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static Action<string> purchaseSucceeded, purchaseFailed;
	// Set by tests only.
	public static bool paid;

	public static void init(string publicKey) { Debug.Log("IABAndroid: billing started"); }
	public static void stopBillingService() { Debug.Log("IABAndroid: billing stopped"); }

	public static void purchaseProduct(string productId)
	{
		Action<string> result = paid ? purchaseSucceeded : purchaseFailed;
		if (result != null) result(productId);
	}
}
