/*
 * Base class for the xunit test classes. Its constructor puts the game's static fields,
 * PlayerPrefs, input and time back to a fresh install and sends the scripts' output to a list, and
 * Dispose restores console output and turns the fake internet off. The helpers load the menu or a
 * level, tilt, run frames until a condition holds, play a level out and read what the last frame
 * drew. Tests run one at a time because all of this is shared static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the engine stand-in; every test starts from a fresh install.
public abstract class Game : IDisposable
{
	/// <summary>
	/// Every line the scripts printed, in order; Host.Print already drops a line repeated twice in
	/// a row.
	/// </summary>
	protected readonly List<string> log = new List<string>();

	/// <summary>
	/// Statics outlive scene loads and earlier tests, so each one the game branches on is reset
	/// here; score[0] and starsNr[0] belong to level 1.
	/// </summary>
	protected Game()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Global.owned = new int[11];
		Global.score = new int[80];
		Global.starsNr = new int[80];
		Global.levelPlayed = new int[240];
		Global.offerArray = Enumerable.Repeat("a", 20).ToArray();
		Global.offer = 0;
		Global.currOffer = Global.adCounter = Global.ballType = Global.highScore = Global.triesPerLevel = 0;
		Global.OFOn = Global.MVolume = Global.SFXVolume = Global.vibrate = true;
		Global.energyLevel = 30;
		Global.shieldLevel = Global.calibVar = 0;
		Global.win = Global.lose = Global.pause = false;
		ExtraFunctions.OK = ExtraFunctions.prodS = ExtraFunctions.ballS = ExtraFunctions.buying = ExtraFunctions.quit = false;
		IABAndroid.paid = IABAndroidEventListener.bought = PowerUpDemo123Fixed.bought = LevelBooster2.LB = false;
		Input.acceleration = Vector3.zero;
		Input.touchCount = 0;
		Time.timeScale = 1;
		Host.Output = log.Add;
	}

	public void Dispose()
	{
		Host.Output = Console.WriteLine;
		Internet(false);
	}

	/// <summary>
	/// Walks up from the test binaries' folder to the first one holding stubs/www and points
	/// WWW_ROOT there; passing false clears the variable.
	/// </summary>
	protected static void Internet(bool on)
	{
		string dir = AppContext.BaseDirectory;
		while (on && !System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs", "www"))) dir = System.IO.Path.GetDirectoryName(dir);
		Environment.SetEnvironmentVariable("WWW_ROOT", on ? System.IO.Path.Combine(dir, "stubs", "www") : null);
	}

	protected static void Menu() { Host.Load("mainMenu"); }

	// A level needs the menu to have run (difficulty, max scores); setup runs in between.
	protected static void Level(int n, Action setup = null)
	{
		Menu();
		if (setup != null) setup();
		// The Frame that follows carries out the queued load and wakes the new scene, as Host.Load
		// does.
		Application.LoadLevel(n);
		Host.Frame();
	}

	protected static GameObject Ball { get { return GameObject.FindGameObjectWithTag("Player"); } }
	protected static float Z { get { return Ball.transform.position.z; } }
	protected static int Volts { get { return PlayerPrefs.GetInt("Volts"); } }

	protected static void Tilt(float y, float seconds)
	{
		Input.acceleration = new Vector3(0, y, 0);
		Host.Run(seconds);
		Input.acceleration = Vector3.zero;
	}

	// Runs frames until the condition holds (or the time is up).
	protected static void Until(Func<bool> done, float seconds = 60)
	{
		// The limit counts one frame per 0.02 s, so the default 60 s allows 3000 frames; at
		// timeScale 0 frames still pass while game time stands still.
		for (int i = 0; i < seconds / 0.02f && !done(); i++) Host.Frame();
	}

	// After the countdown steers off the track's middle (no pick-ups, no obstacle) and runs to the end.
	protected static void Play(int n, Action setup = null)
	{
		// 3.1 s clears the three-second countdown, the 0.3 s tilt moves the ball off the middle
		// line, and the last 0.1 s lets the end screen draw.
		Level(n, setup);
		Host.Run(3.1f);
		Tilt(0.5f, 0.3f);
		Until(() => Global.win || Global.lose);
		Host.Run(0.1f);
	}

	/// <summary>
	/// Exact text match against the last frame's items; null when nothing drew that text.
	/// </summary>
	protected static GUIItem Item(string text) { return Host.LastFrame.FirstOrDefault(i => i.text == text); }
	protected static GUIItem Styled(string style) { return Host.LastFrame.FirstOrDefault(i => i.style == style); }
	protected static bool Shows(string text) { return Item(text) != null; }
}
