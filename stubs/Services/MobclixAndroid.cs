// Stand-in for the Mobclix full-screen ad service: an ad is ready after a request, until it is shown.
using UnityEngine;

public static class MobclixAndroid
{
	static bool ready;

	public static void requestFullScreenAd() { Debug.Log("Mobclix: full-screen ad requested"); ready = true; }
	public static bool isFullScreenAdReady() { return ready; }
	public static void displayFullScreenAd() { Debug.Log("Mobclix: full-screen ad shown"); ready = false; }
}
