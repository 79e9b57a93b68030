/*
 * Tests for the main menu scene, driven by clicks, keys and swipes on the GUI items of the last
 * frame: the chapter and level grids, settings, the store and ball shop, quitting, escape, social
 * and leaderboard buttons, and the fetched TV ad and offer. One test runs Program.Main with its
 * console swapped for strings. Results are read from volts and other PlayerPrefs, the Global
 * statics, the log and what the last frame drew.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu scene and its dialogs, driven through the screen.
public class MenuTests : Game
{
	/// <summary>
	/// The menu script sits on the main camera.
	/// </summary>
	static PowerUpDemo123Fixed MenuScript { get { return Camera.main.GetComponent<PowerUpDemo123Fixed>(); } }

	[Fact]
	public void MainMenuShowsVoltsHighscoreAndItsButtons()
	{
		PlayerPrefs.SetInt("Volts", 1234);
		PlayerPrefs.SetInt("HighScore", 56789);
		Menu();
		// Volts are drawn with a thousands separator as a plain label, while the high score is a
		// button.
		Assert.Equal("Label", Item("1,234").kind);
		Assert.Equal("Button", Item("56,789").kind);
		foreach (string b in new[] { "START", "SETTINGS", "STORE", "QUIT" }) Assert.True(Item(b).enabled, b);
		// The default difficulty is MED_SPEED, saved under this key and reported as the Normal
		// metric.
		Assert.Equal(Speed.MED_SPEED, PlayerPrefs.GetInt("Dificulty Level"));
		Assert.Contains("Playtomic: metric Normal", log);
	}

	// The start boots into the menu and opens no level past its lock; show prints the camera and the shadow.
	[Fact]
	public void TheStartOpensLevelsOnlyThroughTheMenu()
	{
		TextWriter console = Console.Out;
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		try
		{
			// Main reads commands until the reader runs dry; Level80 as an argument leaves the
			// game on the menu with a message.
			Console.SetIn(new StringReader("show\n"));
			Program.Main(new[] { "Level80" });
			Assert.Equal("mainMenu", Application.loadedLevelName);
			Assert.Contains("Level80 is not opened from the start", screen.ToString());
			Console.SetIn(new StringReader("click START\nclick Chapter 1\nclick 1\nwait 5\nshow\n"));
			Program.Main(new string[0]);
			// Five seconds into level 1 the camera is 3 above the ball's y of 0.5 and 6 behind the
			// shadow, which is right under the ball; dropping "\r" makes the check line-ending
			// neutral.
			Assert.Contains("Camera at (0.00, 3.50, 12.92)\nShadow at (0.00, 0.05, 18.92)  alpha 0.5", screen.ToString().Replace("\r", ""));
		}
		finally { Console.SetOut(console); }
	}

	[Fact]
	public void ChaptersOpenTheirLevelsSwipeAndUnlockFor1500Volts()
	{
		PlayerPrefs.SetInt("Volts", 1500);
		Menu();
		Host.Click("START");
		Host.Click("Chapter 1");
		// Chapter 1 lists levels 1 to 20 and chapter 2 levels 21 to 40.
		Assert.True(Shows("1") && Shows("20") && !Shows("21"));
		Host.Click("BACK");
		Host.Click("Chapter 2");
		Assert.True(Shows("21") && Shows("40"));
		Host.Key("escape");
		// Swiping 300 left slides the chapter area to x -399 within a second, and swiping back
		// returns it to 0.
		Host.Swipe(-300);
		Host.Run(1);
		Assert.Equal(-399, Host.LastFrame.First(i => i.kind == "Area").rect.Value.x);
		Host.Swipe(300);
		Host.Run(1);
		Assert.Equal(0, Host.LastFrame.First(i => i.kind == "Area").rect.Value.x);

		Host.Click("Chapter 3");
		Assert.True(Shows("Would you like to buy\nChapter 3?"));
		// The buy dialog disables the chapter buttons behind it.
		Assert.False(Styled("Chapter 1").enabled);
		Host.Click("OK");
		// Chapter 3 costs all 1500 volts and sets the first Chapters entry; chapter 4 is then
		// refused and its entry stays 0.
		Assert.Equal(0, Volts);
		Assert.Equal(new[] { 1, 0 }, PlayerPrefsX.GetIntArray("Chapters"));
		Host.Click("Chapter 4");
		Assert.Contains(Host.LastFrame, i => i.text.StartsWith("Not Enough Volts\n"));
		Host.Click("OK");
		Assert.Equal(new[] { 1, 0 }, PlayerPrefsX.GetIntArray("Chapters"));
		Host.Click("Chapter 3");
		Assert.True(Shows("41") && Shows("60"));
	}

	[Fact]
	public void LevelSelectMarksCompletedOpenAndLockedLevelsAndLoadsALevel()
	{
		Global.score[0] = 900;
		Global.levelPlayed[80] = 1;
		Menu();
		Host.Click("START");
		Host.Click("Chapter 1");
		// With these two values, level 1 shows completed, level 2 open and level 3 locked.
		Assert.Equal("levelComplete", Item("1").style);
		Assert.Equal("levelOpen", Item("2").style);
		Assert.Equal("levelLocked", Item("3").style);
		Host.Click("3");
		// The locked dialog disables the grid until OK; Click returns true only when a button took
		// the press.
		Assert.True(Shows("LEVEL 3 LOCKED"));
		Assert.False(Item("2").enabled);
		Host.Click("OK");
		Assert.True(Host.Click("2"));
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsToggleSoundAndVibrationAndSetDifficultyCreditsAndHints()
	{
		Menu();
		Host.Click("SETTINGS");
		Host.Click("Music on");
		Host.Click("SFX Volume on");
		Host.Click("Vibration on");
		Assert.True(Shows("Music off") && Shows("SFX Volume off") && Shows("Vibration off"));
		Assert.False(Global.MVolume || Global.SFXVolume || Global.vibrate);
		// Reading with the opposite default proves the saved value is false rather than missing.
		Assert.False(PlayerPrefsX.GetBool("Music Volume", true) || PlayerPrefsX.GetBool("SFX Volume", true) || PlayerPrefsX.GetBool("Vibration", true));
		Host.Click("Music off");
		Assert.True(Global.MVolume && PlayerPrefsX.GetBool("Music Volume", false));

		Host.Click("Difficulty");
		Assert.True(Shows("Easy") && Shows("Normal") && Shows("Hard"));
		Host.Click("Hard");
		// Choosing a difficulty saves its speed and returns to the settings screen.
		Assert.Equal(Speed.MAX_SPEED, Global.speed);
		Assert.Equal(Speed.MAX_SPEED, PlayerPrefs.GetInt("Dificulty Level"));
		Assert.True(Shows("Difficulty"));

		Host.Click("info");
		Assert.True(Shows("CREDITS"));
		// Clicking a credits line or a hint returns to settings.
		Host.Click("Programmer: Sam Carter");
		Host.Click("help");
		Assert.True(Shows("HINTS\nFOR LEVEL HIGHSCORE"));
		Host.Click("Enter all Tunnels");
		Assert.True(Shows("Difficulty"));
		Host.Click("BACK");
		Assert.True(Shows("START"));
	}

	[Fact]
	public void StoreSellsLevelBoosterAndNoAdsThroughTheConfirmDialogAndAFreeVideo()
	{
		PlayerPrefs.SetInt("Volts", 4600);
		Menu();
		Host.Click("STORE");
		// The LevelBooster costs 500 volts: Cancel leaves volts and the count alone, OK takes 500
		// and sets owned[0].
		Host.Click("500 Volts");
		Assert.True(Shows("Buy LevelBooster\n\n500 Volts"));
		Host.Click("Cancel");
		Assert.Equal(0, Global.owned[0]);
		Assert.Equal(4600, Volts);

		Host.Click("500 Volts");
		Host.Click("OK");
		Assert.Equal(1, Global.owned[0]);
		Assert.Equal(4100, Volts);
		// The 4000-volt item sets owned[9]; after one more frame the screen says Purchased, and
		// both items are saved in the 11-entry Owned Assets array.
		Host.Click("4,000 Volts");
		Host.Click("OK");
		Assert.Equal(1, Global.owned[9]);
		Assert.Equal(100, Volts);
		Host.Frame();
		Assert.True(Shows("Purchased"));
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("Owned Assets"));

		Host.Click("500 Volts");
		Assert.True(Shows("Not Enough Volts"));
		Host.Click("OK");
		Assert.Equal(100, Volts);
		Assert.True(Host.Click("Free"));
		Assert.Equal(400, Volts);
		Assert.Contains("Playtomic: metric AdColony_Store", log);
	}

	[Fact]
	public void BuyingVoltsWithMoneyUnpaidCreditsNothingAndIsLogged()
	{
		Menu();
		Host.Click("STORE");
		Host.Click("0,99 $");
		Assert.True(Shows("Would you like\nto buy 5000 Volts\nfor 0,99 $ ?"));
		Host.Click("No thanks");
		Assert.False(Shows("SURE"));
		Host.Click("0,99 $");
		Host.Click("SURE");
		Host.Frame();
		Assert.Contains("Purchase of 5000v failed", log);
		Assert.Equal(0, Volts);
		Assert.False(Shows("Resume"));
	}

	[Fact]
	public void BallShopBuysABallAndSetsItAsTheDefault()
	{
		PlayerPrefs.SetInt("Volts", 500);
		Menu();
		Host.Click("STORE");
		Host.Click("Ball Shop");
		// Entering the ball shop turns every ball object on, and BACK turns them all off.
		Assert.True(MenuScript.ballAll.All(b => b.active));
		Assert.True(Shows("Lamp\n\nDefault") && Shows("FUSION\n\n500 Volts"));
		// Cooper costs more than the 500 volts held, so it is refused.
		Host.Click("COOPER");
		Assert.True(Shows("Not Enough Volts"));
		Host.Click("OK");

		Host.Click("FUSION");
		Assert.True(Shows("Buy Fusion\n\n500 Volts") && Shows("Energy") && Shows("Shield"));
		Host.Click("OK");
		Assert.Equal(1, Global.owned[1]);
		Assert.Equal(0, Volts);
		// Clicking an owned ball makes it the default, saving its index, shield and energy.
		Host.Click("FUSION");
		Assert.True(Shows("FUSION\n\nDefault") && Shows("Lamp\n\nSet Default"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ball"));
		Assert.Equal(0.05f, PlayerPrefs.GetFloat("Shield"));
		Host.Click("BACK");
		Assert.DoesNotContain(MenuScript.ballAll, b => b.active);
		Assert.Equal(34f, PlayerPrefs.GetFloat("EnergyLevel"));

		Level(1);
		// The level uses the saved ball and its energy of 34.
		Assert.Equal("Ball1", Ball.GetComponent<Control1>().ball.name);
		Assert.Equal(34, Control1.energy);
	}

	[Fact]
	public void QuitAsksFirstAndYesEndsTheRun()
	{
		Menu();
		Host.Click("QUIT");
		Assert.True(Shows("Are you sure\nyou want to quit?"));
		// The quit dialog disables the menu behind it.
		Assert.False(Item("START").enabled);
		Host.Click("NO");
		Assert.False(Shows("YES") || Host.Quitting);
		Host.Click("QUIT");
		Host.Click("YES");
		// Quitting stays true until the next Host.Load clears it.
		Assert.True(Host.Quitting);
		Assert.Contains("Application.Quit", log);
	}

	[Fact]
	public void EscapeStepsBackThroughTheMenus()
	{
		Menu();
		Host.Click("START");
		Host.Click("Chapter 1");
		// Escape goes from the level grid to the chapters and then to the main menu; from the ball
		// shop it also turns the balls off; on the main menu it asks to quit.
		Host.Key("escape");
		Assert.NotNull(Styled("Chapter 1"));
		Host.Key("escape");
		Assert.True(Shows("START"));
		Host.Click("STORE");
		Host.Click("Ball Shop");
		Host.Key("escape");
		Assert.True(Shows("START"));
		Assert.DoesNotContain(MenuScript.ballAll, b => b.active);
		Host.Click("SETTINGS");
		Host.Key("escape");
		Assert.True(Shows("START"));
		Host.Key("escape");
		Assert.True(Shows("Are you sure\nyou want to quit?"));
	}

	[Fact]
	public void FacebookAndTwitterPay300VoltsOnceEvenAfterTheMenuReloads()
	{
		Menu();
		// Each link opens its page and pays 300 once; later clicks, even after the menu reloads,
		// pay nothing.
		Host.Click("facebook");
		Host.Click("twitter");
		Assert.Equal(600, Volts);
		Assert.Contains("OpenURL https://www.facebook.com/SampleGamePage", log);
		Assert.Contains("OpenURL https://twitter.com/#!/SampleGamePage", log);
		Host.Click("facebook");
		Host.Click("twitter");
		Menu();
		Host.Click("facebook");
		Host.Click("twitter");
		Assert.Equal(600, Volts);
		Assert.True(Shows("600"));
	}

	[Fact]
	public void LeaderboardButtonSignsInThenOpensTheDashboard()
	{
		PlayerPrefs.SetInt("HighScore", 2800);
		Menu();
		// The first click on the high score only signs in; the second opens the dashboard.
		Host.Click("2,800");
		Assert.Contains("OpenFeint: init YOUR_OPENFEINT_APP_NAME", log);
		Assert.DoesNotContain("OpenFeint: dashboard", log);
		Host.Click("2,800");
		Assert.Contains("OpenFeint: dashboard", log);
	}

	[Fact]
	public void TvAdIsFetchedSlidesOutAndOpensItsLink()
	{
		Menu();
		// Offline, the TV keeps its no-net picture; online, the image is fetched within a second.
		Assert.Equal("noNet", MenuScript.TV.normal.background.name);
		Internet(true);
		Menu();
		Host.Run(1);
		Assert.Equal("tv.png", MenuScript.TV.normal.background.name);
		// The TV starts above the screen, and clicking "button" slides it down to y 0 within a
		// second.
		Assert.True(Styled("TV").rect.Value.y < -150);
		Host.Click("button");
		Host.Run(1);
		Assert.Equal(0, Styled("TV").rect.Value.y);
		Host.Click("TV");
		Assert.Contains("OpenURL http://www.youtube.com/watch?v=SAMPLEVIDEO", log);
		Assert.Contains("Playtomic: metric YouTube", log);
	}

	[Fact]
	public void AFetchedOfferShowsAndItsVisitPaysOnce()
	{
		Internet(true);
		// Online, the stored offer number is replaced by the fetched one, 1, and its dialog
		// disables START.
		Global.offer = 3;
		Menu();
		Host.Run(1);
		Assert.Equal(1, Global.offer);
		Assert.True(Shows("VISIT OUR WEBSITE") && Shows("Visit our website and get 100 volts!"));
		Assert.False(Item("START").enabled);
		Host.Click("Visit");
		// Visiting pays 100 volts, opens the site and records the offer as taken in offerArray[0].
		Assert.Equal(100, Volts);
		Assert.Contains("OpenURL http://www.game.example", log);
		Assert.Equal("www1", Global.offerArray[0]);
		Assert.True(Item("START").enabled);

		// taken, though a later stored offer differs
		Global.offerArray[1] = "www0";
		Global.offer = 3;
		Menu();
		Host.Run(1);
		// Once an offer is taken, a later fetch sets offer to 0 and no dialog shows.
		Assert.Equal(0, Global.offer);
		Assert.False(Shows("Visit"));
	}
}
