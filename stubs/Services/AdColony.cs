// Stand-in for the AdColony video ad service: a configured zone always has a video, and showing it
// "plays" at once and calls OnVideoFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public static Action OnVideoFinished;
	static List<string> zones = new List<string>();

	public static void Configure(string version, string appId, params string[] zoneIds) { zones.AddRange(zoneIds); }

	public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }

	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("AdColony: video ad " + zoneId + " played");
		if (OnVideoFinished != null) OnVideoFinished();
	}
}
