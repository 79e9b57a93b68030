// Stand-in for PlayerPrefsX (outside code): bool and array prefs, stored in PlayerPrefs.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
	public static bool GetBool(string name, bool defaultValue) { return PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) == 1 : defaultValue; }

	/// <summary>
	/// Stores the array as comma-joined text, where PlayerPrefsX itself stores arrays as
	/// Base64-encoded bytes, so saved strings differ.
	/// </summary>
	public static void SetIntArray(string key, int[] intArray) { PlayerPrefs.SetString(key, string.Join(",", intArray)); }
	public static int[] GetIntArray(string key) { return GetIntArray(key, 0, 0); }
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key)) return Array.ConvertAll(new int[defaultSize], i => defaultValue);
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
	}

	public static void SetStringArray(string key, string[] stringArray) { PlayerPrefs.SetString(key, string.Join("\n", stringArray)); }
	public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key)) return Array.ConvertAll(new string[defaultSize], s => defaultValue);
		return PlayerPrefs.GetString(key).Split('\n');
	}
}
