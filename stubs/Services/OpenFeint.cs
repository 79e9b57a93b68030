// Stand-in for the OpenFeint leaderboard and sign-in service: prints what it would do.
using UnityEngine;

public static class OpenFeint
{
	public static void Init(string productName, string productKey, string productSecret, string clientId, int flags) { Debug.Log("OpenFeint: init " + productName); }
	public static void LaunchDashboard() { Debug.Log("OpenFeint: dashboard"); }
	public static void SubmitHighScore(long score, string displayText, long leaderboardId, bool silently) { Debug.Log("OpenFeint: high score " + score); }
}
