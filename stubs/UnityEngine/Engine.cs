// Stand-in for the Unity 3.x engine (UnityEngine): application, time, input, prefs, camera, network and
// the plain components (audio, animation, renderer, particles). The host (Host.cs) sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int levelCount { get { return Host.scenes.Count; } }
		/// <summary>
		/// Always false here, unlike Unity, where it is true when running inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void LoadLevel(string name)
		{
			int index = Host.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(index);
		}
		/// <summary>
		/// Only prints the address, whereas Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Print("OpenURL " + url); }
		public static void Quit() { Host.Print("Application.Quit"); Host.quit = true; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 acceleration, mousePosition;
		public static int touchCount;
		internal static HashSet<string> keysDown = new HashSet<string>();
		internal static bool mouseDown, mouseUp;
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		public static bool GetKey(string name) { return keysDown.Contains(name); }
		/// <summary>
		/// Always 0 in this stub, unlike Unity, which returns the axis's current value.
		/// </summary>
		public static float GetAxis(string axisName) { return 0; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	public struct iPhoneTouch { }
	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

	public static class iPhoneSettings
	{
		public static iPhoneNetworkReachability internetReachability
		{
			// Reports Wi-Fi whenever WWW_ROOT is set and no network otherwise, whereas Unity
			// reports the device's actual connection.
			get { return WWW.root == null ? iPhoneNetworkReachability.NotReachable : iPhoneNetworkReachability.ReachableViaWiFiNetwork; }
		}
	}

	public static class iPhoneUtils
	{
		public static void Vibrate() { Host.Print("Vibrate"); }
	}

	// In memory, for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
	}

	// Reads http://HOST/PATH from the file $WWW_ROOT/HOST/PATH (the query dropped); done at once.
	public class WWW
	{
		internal static string root { get { return Environment.GetEnvironmentVariable("WWW_ROOT"); } }
		public string text = "";
		public Texture2D texture;

		public WWW(string url)
		{
			string path = url.Split('?')[0];
			path = path.Substring(path.IndexOf("://") + 3);
			if (root == null || !File.Exists(Path.Combine(root, path))) return;
			text = File.ReadAllText(Path.Combine(root, path)).Trim();
			texture = new Texture2D(256, 128);
			texture.name = Path.GetFileName(path);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// A plain projection: 80 pixels a unit around the screen's centre, depth along z.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(Screen.width / 2 + d.x * 80, Screen.height / 2 + d.y * 80, d.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public void Play() { }
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Plays nothing and always returns true, whereas Unity returns false when the animation
		/// can't be played.
		/// </summary>
		public bool Play(string animation) { return true; }
	}

	public class Material { public Color color = Color.white; }
	public class Renderer : Component { public Material material = new Material(); }
	public class ParticleSystem : Component { }
}

namespace UnityScript.Lang
{
	// Stand-in for UnityScript's dynamic Array.
	public class Array : System.Collections.ArrayList { }
}
