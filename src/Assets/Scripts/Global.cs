/*
 * Static fields shared by every script: settings, saved progress and per-level flags. Those with
 * initialisers read PlayerPrefs once, at or before the class's first use, so prefs changed later
 * are not seen through these fields. Nothing here writes changes back.
 */
using UnityEngine;
using System.Collections;

// The game's shared state, loaded from PlayerPrefs on first use.
public class Global {
	
	/// <summary>
	/// Per-run flags: Finish sets win when the player's box enters the finish trigger.
	/// </summary>
	public static bool win, lose, pause;
	public static bool MVolume = PlayerPrefsX.GetBool("Music Volume", true);
	public static bool SFXVolume = PlayerPrefsX.GetBool("SFX Volume", true);
	public static bool vibrate = PlayerPrefsX.GetBool("Vibration", true);
	
	public static float shieldLevel;
	/// <summary>
	/// HasKey is checked because GetFloat without a default gives 0 for a missing key; with the
	/// check, a first run starts at 30.
	/// </summary>
	public static float energyLevel = PlayerPrefs.HasKey("EnergyLevel") ? PlayerPrefs.GetFloat("EnergyLevel") : 30;
	public static int sideSpeed = 6;
	public static float calibVar, AR;
	
	public static int ballType, speed, highScore, levelScore, distance, startDistance;
	public static int energyNeeded, triesPerLevel, adCounter, energyMaxed;
	
	public static GameObject[] music;
	public static GameObject levelMusic;
	public static ArrayList posArray = new ArrayList();
	
	public static int[] owned = PlayerPrefsX.GetIntArray("Owned Assets", 0, 11);
	public static int[] score = PlayerPrefsX.GetIntArray("Score", 0, 80);
	public static int[] starsNr = PlayerPrefsX.GetIntArray("Stars", 0, 80);
	public static int[] levelPlayed = PlayerPrefsX.GetIntArray("TimesPlayedPerLevel", 0, 240);
	public static int[] starPoints, maxScore;
	
	//Offers
	public static int offer = PlayerPrefs.GetInt("ShowOffer", 3);
	public static string[] offerArray = PlayerPrefsX.GetStringArray("OfferArray", "a", 20);
	public static int currOffer = PlayerPrefs.GetInt("CurrentOffer");
	
	//OpenFeint
	public static bool OFOn = true;
	public static string oFName = "YOUR_OPENFEINT_APP_NAME";
	public static string key = "YOUR_OPENFEINT_PRODUCT_KEY";
	public static string secret = "YOUR_OPENFEINT_PRODUCT_SECRET";
	public static string oFId = "YOUR_OPENFEINT_CLIENT_ID";
	
	public static string fb = "https://www.facebook.com/SampleGamePage";
	public static string tw = "https://twitter.com/#!/SampleGamePage";
	
	public static string SetIntToString(int number) {
		// Groups thousands with commas whatever the device culture: 20000 gives 20,000, 0 gives 0,
		// and -1500 gives -1,500.
		return number.ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture);
	}
}
