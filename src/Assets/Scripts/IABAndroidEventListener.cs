/*
 * Assigns the billing service's result delegates in Start and adds each recognised volt pack to
 * the Volts pref, leaving a message and a bought flag in static fields.
 */
using UnityEngine;

// Takes the billing service's results for the store's volt packs.
public class IABAndroidEventListener : MonoBehaviour {
	
	public static bool bought = false;
	public static string mesaj = "";
	
	void Start () {
		IABAndroid.purchaseSucceeded = PurchaseSucceeded;
		IABAndroid.purchaseFailed = PurchaseFailed;
	}
	
	void PurchaseSucceeded (string productId) {
		int volts = 0;
		if(productId == "5000v")
			volts = 5000;
		else if(productId == "20000v")
			volts = 20000;
		else if(productId == "50000v")
			volts = 50000;
		// An unknown product id adds nothing and leaves mesaj and bought as they were.
		if(volts == 0)
			return;
		PlayerPrefs.SetInt("Volts", PlayerPrefs.GetInt("Volts") + volts);
		mesaj = "You bought\n" + Global.SetIntToString(volts) + " Volts";
		bought = true;
	}
	
	void PurchaseFailed (string productId) {
		Debug.Log("Purchase of " + productId + " failed");
	}
}
