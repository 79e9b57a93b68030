// Starts the game on the engine stand-in: boots into mainMenu (then timeTrack, if asked), reads the player's
// commands from standard input and prints the screen. See README.md for the commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Invariant culture reads "0.5" the same on every machine. Empty or non-numeric text throws
	/// FormatException, which Main reports.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static int Main(string[] args)
	{
		Scenes.Register();
		// A build boots into scene 0, the main menu. Levels open only from the menu, through the game's
		// own locks; timeTrack is the one scene no menu reaches.
		Host.Load("mainMenu");
		if (args.Length > 0 && args[0] == "timeTrack") Host.Load(args[0]);
		else if (args.Length > 0 && args[0] != "mainMenu")
			Console.WriteLine(args[0] + " is not opened from the start: levels open from the menu, once the player has opened them. Staying on the main menu.");
		string line;
		// Stops once the game quits or standard input ends.
		while (!Host.Quitting && (line = Console.ReadLine()) != null)
		{
			// Text after '#' is dropped. The first word is the command and the rest stays one
			// argument, so "press 10 20" gives "press" and "10 20".
			string[] words = line.Split('#')[0].Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			try
			{
				switch (words[0])
				{
					case "": break;
					case "click": if (!Host.Click(arg)) Console.WriteLine("No button \"" + arg + "\" took the click"); break;
					case "press":
						string[] xy = arg.Split(' ');
						// A missing Y parses "" and throws, which gives the "takes X and Y"
						// message.
						if (!Host.Press(Number(xy[0]), Number(xy.Length > 1 ? xy[1] : ""))) Console.WriteLine("No button at " + arg);
						break;
					// A bare touch is passed as 0.
					case "touch": Host.Touch(arg == "" ? 0 : Number(arg)); break;
					case "tilt": Input.acceleration = new Vector3(0, Number(arg), 0); break;
					case "swipe": Host.Swipe(Number(arg)); break;
					case "key": Host.Key(arg); break;
					case "background": Host.Background(); break;
					case "wait": Host.Run(Number(arg)); break;
					case "show": Show(); break;
					default: Console.WriteLine("Unknown command " + words[0]); break;
				}
			}
			catch (FormatException)
			{
				Console.WriteLine("Bad command \"" + line + "\": " + words[0] + (words[0] == "press" ? " takes X and Y" : " takes a number"));
			}
		}
		return 0;
	}

	static void Show()
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "== {0}  time {1:0.00}s  timeScale {2}",
			Application.loadedLevelName, Time.timeSinceLevelLoad, Time.timeScale));
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player != null) Console.WriteLine("Player at " + player.transform.position);
		if (Camera.main != null) Console.WriteLine("Camera at " + Camera.main.transform.position);
		GameObject shadow = GameObject.FindGameObjectWithTag("umbra");
		if (shadow != null) Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Shadow at {0}  alpha {1}",
			shadow.transform.position, shadow.renderer.material.color.a));
		foreach (GUIItem item in Host.LastFrame) Console.WriteLine("  " + item);
	}
}
