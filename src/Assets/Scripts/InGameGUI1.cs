/*
 * Runs one level's on-screen interface with Unity's immediate-mode GUI: the start screen, the
 * countdown, the HUD with score and distance bar, the pause and settings menus, and the win and
 * lose screens. Start freezes time with a zero time scale, resets shared Global state and finds
 * the finish and the player, and a start or booster button then resumes time and begins a
 * three-second countdown that hands control to the player. Each frame OnGUI picks what to draw
 * from the start, cDown, Global.pause, Global.win and Global.lose flags, while Update refreshes
 * the remaining distance and the energy it needs and maps the escape key onto the same flags. On a
 * win the speed bonus, volts, best score and stars are worked out once per scene load and stored
 * in PlayerPrefs, and star rewards only ever pay the difference to the tier already stored.
 */
using UnityEngine;

public class InGameGUI1 : MonoBehaviour
{
	private const string VideoZoneId = "YOUR_ADCOLONY_ZONE_ID";

	private const long LeaderboardId = 0L;

	/// <summary>
	/// Countdown images, indexed by whole seconds since the level loaded; index 1 also sets the
	/// label width.
	/// </summary>
	public Texture[] cDTex;

	public GUIStyle font;

	public GUIStyle voltStyle;

	public GUIStyle freeV;

	public GUIStyle startFont;

	public Texture distanceBar;

	public GUIStyle facebook;

	public GUIStyle twitter;

	/// <summary>
	/// Star images by tier: 0 for below 80% of the target score, 1 for at least 80%, 2 for reaching
	/// the target.
	/// </summary>
	public GUIStyle[] stars;

	public Texture frame;

	/// <summary>
	/// Texts for the lose screen; Lose picks from indexes 0 to 4, so at least five entries are
	/// needed.
	/// </summary>
	public string[] offers;

	/// <summary>
	/// Two prefabs instantiated at their own stored position and rotation when the level starts.
	/// </summary>
	public GameObject[] mobclixED;

	private float density;

	private bool createB;

	/// <summary>
	/// Public static, so other scripts can read and set it; reset to false in Start, and while true
	/// the lose and win panels are drawn with GUI input disabled.
	/// </summary>
	public static bool net;

	private string offer;

	private string twitterLink;

	/// <summary>
	/// Per-chapter purchase flags loaded from the "Chapters" key; entry 0 gates the level after 40
	/// and entry 1 the level after 60.
	/// </summary>
	private int[] boughtChapter;

	/// <summary>
	/// Set by CheckScore when this run beats the stored best for the level; it switches the win
	/// panel to the highscore layout with share buttons.
	/// </summary>
	private bool hScore;

	/// <summary>
	/// Pixel width of the distance bar, rescaled every frame by GetDistance.
	/// </summary>
	private float distBarLength;

	private float distPercent;

	private Control1 controlScript;

	private string version;

	/// <summary>
	/// True while the start screen is shown; cleared by either start button, which also starts the
	/// countdown.
	/// </summary>
	public static bool start;

	/// <summary>
	/// Selects the not-enough-energy wording on the lose screen; reset in Start.
	/// </summary>
	public static bool eLose = false;

	private bool settings;

	private bool cDown;

	/// <summary>
	/// Marks a normal start, so the countdown enables player control; a booster start sets LB
	/// instead.
	/// </summary>
	private bool play;

	private bool LB;

	/// <summary>
	/// Guards one-time work in Win and Lose, since OnGUI calls them every frame; it is only reset
	/// in Start, i.e. on each scene load.
	/// </summary>
	private bool once;

	private GameObject ball;

	private int volts;

	/// <summary>
	/// Running volts balance, read from the "Volts" key in Start and written back after every
	/// reward.
	/// </summary>
	private int tempVolts;

	private Transform finish;

	private float min;

	private float max;

	private int startENeeded;

	private int lvlScore;

	private int localHighScore;

	private int localVoltsAq;

	private int startDist;

	private int distance;

	/// <summary>
	/// Public static so other scripts can set it; the win panel in LevelTable is drawn only while
	/// it is true.
	/// </summary>
	public static bool wait;

	private bool localScore;

	private bool localHS;

	private bool localVolts;

	private bool localV;

	private bool localVDone;

	public Font[] fontSmall;

	public Font[] fontMed;

	public Font[] fontLarge;

	private float AR;

	private Font font2;

	private Font font3;

	private Font font5;

	private Font font15;

	public GUIStyle rectStyle;

	public GUIStyle bgStyle;

	public GUIStyle hud;

	private float btnHeight;

	private float btnWidth;

	private float paddingX;

	private float paddingY;

	private string onM;

	private string onSFX;

	private string onVib;

	/// <summary>
	/// Order matters here: GetSizes must run before the fonts are used, and finish and ball must be
	/// found before the start distance and GetDistance are computed.
	/// </summary>
	public void Start()
	{
		boughtChapter = PlayerPrefsX.GetIntArray("Chapters");
		Global.triesPerLevel += 1;
		Global.music = new GameObject[2];
		// The array created above is replaced by the search result, so the scene needs at least
		// two objects tagged "music" or the next lines throw.
		Global.music = GameObject.FindGameObjectsWithTag("music");
		Global.music[0].audio.enabled = false;
		Global.music[1].audio.enabled = false;
		// Random.Range with integer bounds excludes the upper bound, so one of the two tracks is
		// chosen.
		Global.levelMusic = Global.music[Random.Range(0, 2)];
		Global.levelScore = 0;
		this.GetSizes();
		Global.posArray.Clear();
		min = 0;
		max = 0;
		lvlScore = 0;
		localScore = false;
		localHS = false;
		localVolts = false;
		localV = false;
		localVDone = false;
		createB = true;
		eLose = false;
		finish = GameObject.FindGameObjectWithTag("finish").transform;
		ball = GameObject.FindGameObjectWithTag("Player");
		// Distance along z only; GetDistance divides by this, so a player placed level with the
		// finish would give a zero divisor.
		Global.startDistance = (int)Mathf.Abs(finish.position.z - ball.transform.position.z);
		LevelBooster2.LB = false;
		controlScript = ball.GetComponent<Control1>();
		// Freezes physics and scaled time until a start button sets the scale back to 1.
		Time.timeScale = 0;
		Global.win = false;
		Global.lose = false;
		start = true;
		cDown = false;
		Global.pause = false;
		settings = false;
		play = false;
		LB = false;
		once = true;
		wait = false;
		hScore = false;
		net = false;
		controlScript.enabled = false;
		// The energy-maxed state is copied from owned item 10.
		Global.energyMaxed = Global.owned[10];
		// Whole number of energy units the full run needs, truncated by the int cast.
		startENeeded = (int)Mathf.Abs((finish.position.z - ball.transform.position.z) / Global.speed);
		tempVolts = PlayerPrefs.GetInt("Volts");
		localVoltsAq = tempVolts;
		localHighScore = Global.highScore;
		distBarLength = Screen.width / 1.5f;
		this.GetDistance();
		if (Global.MVolume)
		{
			onM = "on";
			Global.levelMusic.audio.enabled = true;
		}
		else
		{
			onM = "off";
			Global.levelMusic.audio.enabled = false;
		}
		if (Global.SFXVolume)
		{
			onSFX = "on";
		}
		else
		{
			onSFX = "off";
		}
		if (Global.vibrate)
		{
			onVib = "on";
		}
		else
		{
			onVib = "off";
		}
		// Registers the video-ad callback so a finished video grants the reward in
		// OnVideoFinished.
		AdColony.OnVideoFinished = this.OnVideoFinished;
		Object.Instantiate(mobclixED[0], mobclixED[0].transform.position, mobclixED[0].transform.rotation);
		Object.Instantiate(mobclixED[1], mobclixED[1].transform.position, mobclixED[1].transform.rotation);
		// A full-screen ad is requested only when owned item 9 is zero and the device is on Wi-Fi.
		if (Global.owned[9] == 0 && iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork)
		{
			MobclixAndroid.requestFullScreenAd();
		}
	}

	/// <summary>
	/// Screens are drawn in this order every frame, so later calls draw on top; several flags can
	/// be true at once, for example start and the HUD bar.
	/// </summary>
	public void OnGUI()
	{
		if (Global.win)
		{
			Win();
			this.LevelTable();
		}
		if (Global.lose)
		{
			Lose();
		}
		// Active play: pause button, then the score and volts readout in the top-left frame.
		if (!Global.win && !Global.lose && !Global.pause && !start)
		{
			PauseMenu();
			if (!Global.win && !start)
			{
				font.font = font3;
				GUI.DrawTexture(new Rect(paddingX, paddingY, Screen.width / 4, btnHeight), frame, ScaleMode.StretchToFill);
				GUI.Label(new Rect(paddingX, paddingY, Screen.width / 4, btnHeight), "SCORE " + Global.SetIntToString(Global.levelScore) + "\nVolts " + Global.SetIntToString(tempVolts), font);
			}
		}
		if (Global.pause)
		{
			InGameMenu();
		}
		if (start)
		{
			GameStart();
		}
		if (cDown)
		{
			CountDown();
		}
		// The energy bar is tinted by the surplus of energy over what the remaining distance
		// needs; for example a surplus of 3 gives yellow, 6 green and -1 red, and values from 0 to
		// 2 or between 4 and 5 fall through to yellow.
		if (!Global.pause && !Global.lose && !Global.win)
		{
			GUI.Label(new Rect(Screen.width / 2 - Screen.width / 3 - 22.5f, Screen.height - Screen.height / 13 - 5, Screen.width / 1.5f + 45, Screen.height / 20 + 10), string.Empty, hud);
			if (Control1.energy - Global.energyNeeded < 0)
			{
				GUI.color = Color.red;
			}
			else
			{
				if (Control1.energy - Global.energyNeeded > 2 && Control1.energy - Global.energyNeeded <= 4)
				{
					GUI.color = Color.yellow;
				}
				else
				{
					if (Control1.energy - Global.energyNeeded >= 5)
					{
						GUI.color = Color.green;
					}
					else
					{
						GUI.color = Color.yellow;
					}
				}
			}
			// The bar is drawn at half opacity, then alpha goes back to 1 so later GUI calls are
			// not faded.
			Color barColor = GUI.color;
			barColor.a = 0.5f;
			GUI.color = barColor;
			GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 3, Screen.height - Screen.height / 15, distBarLength, Screen.height / 50), distanceBar, ScaleMode.StretchToFill);
			barColor = GUI.color;
			barColor.a = 1;
			GUI.color = barColor;
		}
		// Reset so the tint does not carry over into the next frame's GUI calls.
		GUI.color = Color.white;
	}

	/// <summary>
	/// Pauses only during active play, so leaving the app on the start, win or lose screen leaves
	/// those screens as they are.
	/// </summary>
	public void OnApplicationPause()
	{
		if (!Global.win && !Global.lose && !start)
		{
			Time.timeScale = 0;
			Global.pause = true;
		}
	}

	/// <summary>
	/// Distance is refreshed before Energy runs, so the energy needed always uses this frame's
	/// distance.
	/// </summary>
	public void Update()
	{
		this.GetDistance();
		// Escape pauses active play, resumes from pause, and returns to the main menu from the win
		// or lose screen; on the start screen it does nothing.
		if (Input.GetKeyDown("escape"))
		{
			if (!Global.win && !Global.lose && !Global.pause && !start)
			{
				Time.timeScale = 0;
				Global.pause = true;
			}
			else
			{
				if (Global.pause)
				{
					Time.timeScale = 1;
					Global.pause = false;
				}
				else
				{
					if (Global.lose || Global.win)
					{
						Application.LoadLevel("mainMenu");
					}
				}
			}
		}
		// When owned item 9 is zero, every fifth count of the shared ad counter resets it and
		// shows an interstitial if one is ready; the counter is reset even when none is ready.
		if (Global.owned[9] == 0 && Global.adCounter >= 5)
		{
			Global.adCounter = 0;
			if (MobclixAndroid.isFullScreenAdReady())
			{
				MobclixAndroid.displayFullScreenAd();
			}
		}
		this.Energy();
	}

	/// <summary>
	/// Energy needed for the rest of the run is the remaining distance divided by the current
	/// speed, e.g. distance 120 at speed 10 needs 12.
	/// </summary>
	public void Energy()
	{
		Global.energyNeeded = Mathf.Abs(Global.distance / Global.speed);
	}

	private void Lose()
	{
		Global.levelMusic.audio.enabled = false;
		controlScript.enabled = false;
		bgStyle.font = font15;
		Color fadeColor = GUI.color;
		fadeColor.a = 0.5f;
		GUI.color = fadeColor;
		// The offer text is picked once, so it does not change from frame to frame.
		if (once)
		{
			offer = offers[Random.Range(0, 5)];
			once = false;
		}
		this.LoseScreen();
		fadeColor = GUI.color;
		fadeColor.a = 1;
		GUI.color = fadeColor;
		// Alpha is restored before the buttons, so only the panel is drawn semi-transparent.
		if (GUI.Button(new Rect(paddingX, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "RESTART", rectStyle))
		{
			if (Global.SFXVolume == true)
			{
				gameObject.audio.Play();
			}
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(Screen.width - btnWidth - paddingX, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "MAIN MENU", rectStyle))
		{
			if (Global.SFXVolume == true)
			{
				gameObject.audio.Play();
			}
			Application.LoadLevel("mainMenu");
		}
		// Restores the panel style's default font, since bgStyle is shared with LevelTable.
		bgStyle.font = font5;
	}

	private void Win()
	{
		Global.levelMusic.audio.enabled = false;
		// Stops the ball and mutes it every frame the win screen is shown, not just the first.
		ball.rigidbody.velocity = new Vector3(0, 0, 0);
		ball.audio.mute = true;
		controlScript.enabled = false;
		// Scoring runs once per scene load; the speed bonus goes in first so that AddVolts,
		// CheckScore and the logged metric all see the final level score.
		if (once)
		{
			// Bonus is 1000, 2000 or 3000 for min, medium and max speed; any other speed adds
			// nothing.
			if (Global.speed == Speed.MIN_SPEED)
			{
				UpdateScore(1000);
			}
			else
			{
				if (Global.speed == Speed.MED_SPEED)
				{
					UpdateScore(2000);
				}
				else
				{
					if (Global.speed == Speed.MAX_SPEED)
					{
						UpdateScore(3000);
					}
				}
			}
			this.AddVolts();
			this.CheckScore();
			localScore = true;
			// The per-level best scores are saved after CheckScore may have raised this level's
			// entry.
			PlayerPrefsX.SetIntArray("Score", Global.score);
			Playtomic.Log.LevelAverageMetric("TriesPerLevel", Application.loadedLevelName, Global.triesPerLevel);
			// Score arrays are indexed by the scene index minus 1, so level 1 uses slot 0.
			Playtomic.Log.LevelAverageMetric("ScorePerLevel", Application.loadedLevelName, Global.score[Application.loadedLevel - 1]);
			once = false;
		}
		if (GUI.Button(new Rect(Screen.width - btnWidth - paddingX, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "NEXT", rectStyle))
		{
			if (Global.SFXVolume == true)
			{
				gameObject.audio.Play();
			}
			Global.triesPerLevel = 0;
			// At scenes 40 and 60 the next scene loads only if the matching chapter flag is 1;
			// otherwise scene 0 is loaded.
			if (Application.loadedLevel == 40)
			{
				if (boughtChapter[0] == 1)
				{
					Application.LoadLevel(Application.loadedLevel + 1);
				}
				else
				{
					Application.LoadLevel(0);
				}
			}
			else
			{
				if (Application.loadedLevel == 60)
				{
					if (boughtChapter[1] == 1)
					{
						Application.LoadLevel(Application.loadedLevel + 1);
					}
					else
					{
						Application.LoadLevel(0);
					}
				}
				else
				{
					Application.LoadLevel(Application.loadedLevel + 1);
				}
			}
		}
		if (GUI.Button(new Rect(Screen.width / 2 - btnWidth / 2, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "MAIN MENU", rectStyle))
		{
			if (Global.SFXVolume == true)
			{
				gameObject.audio.Play();
			}
			Application.LoadLevel("mainMenu");
		}
		if (GUI.Button(new Rect(paddingX, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "RESTART", rectStyle))
		{
			if (Global.SFXVolume == true)
			{
				gameObject.audio.Play();
			}
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	/// <summary>
	/// Draws the top-right pause button during active play; it freezes time the same way Escape and
	/// OnApplicationPause do.
	/// </summary>
	private void PauseMenu()
	{
		rectStyle.font = font3;
		if (GUI.Button(new Rect(Screen.width - btnWidth - paddingX, paddingY, btnWidth, btnHeight), "PAUSE", rectStyle))
		{
			if (Global.SFXVolume == true)
			{
				gameObject.audio.Play();
			}
			Time.timeScale = 0;
			Global.pause = true;
		}
	}

	/// <summary>
	/// With settings false this shows resume, settings, restart and main menu; with settings true
	/// it shows the three toggles and a back button.
	/// </summary>
	private void InGameMenu()
	{
		if (!settings)
		{
			rectStyle.font = font2;
			// Flexible spaces between the layout buttons spread them evenly down the column above
			// the bottom button row.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - btnWidth / 2, paddingY, btnWidth, Screen.height - btnHeight - paddingY * 2));
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("RESUME", rectStyle, GUILayout.Height(btnHeight), GUILayout.Width(btnWidth)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				Global.pause = false;
				Time.timeScale = 1;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("SETTINGS", rectStyle, GUILayout.Height(btnHeight), GUILayout.Width(btnWidth)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				settings = true;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("RESTART", rectStyle, GUILayout.Height(btnHeight), GUILayout.Width(btnWidth)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				Application.LoadLevel(Application.loadedLevel);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			rectStyle.font = font5;
			if (GUI.Button(new Rect(Screen.width - btnWidth - paddingX, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "Main Menu", rectStyle))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				Application.LoadLevel("mainMenu");
			}
		}
		else
		{
			GUILayout.BeginArea(new Rect(Screen.width / 2 - btnWidth / 2, paddingY, btnWidth, Screen.height - btnHeight - paddingY * 2));
			rectStyle.font = font2;
			GUILayout.FlexibleSpace();
			// Each toggle flips the Global flag, updates its on/off label and saves it with
			// PlayerPrefsX, so the change persists to later scenes.
			if (GUILayout.Button("Music " + onM, rectStyle, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				// The click sound plays before the flag is flipped, so turning SFX off still plays
				// one last click.
				if (Global.MVolume)
				{
					onM = "off";
					Global.levelMusic.audio.enabled = false;
					Global.MVolume = false;
					PlayerPrefsX.SetBool("Music Volume", Global.MVolume);
				}
				else
				{
					if (!Global.MVolume)
					{
						onM = "on";
						Global.levelMusic.audio.enabled = true;
						Global.MVolume = true;
						PlayerPrefsX.SetBool("Music Volume", Global.MVolume);
					}
				}
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("SFX Volume " + onSFX, rectStyle, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				if (Global.SFXVolume)
				{
					onSFX = "off";
					Global.SFXVolume = false;
					PlayerPrefsX.SetBool("SFX Volume", Global.SFXVolume);
				}
				else
				{
					if (!Global.SFXVolume)
					{
						onSFX = "on";
						Global.SFXVolume = true;
						PlayerPrefsX.SetBool("SFX Volume", Global.SFXVolume);
					}
				}
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Vibration " + onVib, rectStyle, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				if (Global.vibrate)
				{
					onVib = "off";
					Global.vibrate = false;
					PlayerPrefsX.SetBool("Vibration", Global.vibrate);
				}
				else
				{
					if (!Global.vibrate)
					{
						onVib = "on";
						Global.vibrate = true;
						PlayerPrefsX.SetBool("Vibration", Global.vibrate);
					}
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			// The bottom button uses the largest font tier, unlike the font5 used on the main
			// pause page.
			rectStyle.font = font15;
			if (GUI.Button(new Rect(Screen.width - btnWidth - paddingX, Screen.height - btnHeight - paddingY, btnWidth, btnHeight), "BACK", rectStyle))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				settings = false;
			}
		}
	}

	/// <summary>
	/// If at least one booster is owned (owned item 0), the player chooses a normal or boosted
	/// start; with none, the countdown begins at once without a button press.
	/// </summary>
	private void GameStart()
	{
		GUILayout.BeginArea(new Rect(Screen.width / 2 - Screen.width / 6, paddingY, Screen.width / 3, Screen.height - paddingY * 2 - Screen.height / 4));
		GUILayout.FlexibleSpace();
		if (Global.owned[0] > 0)
		{
			if (GUILayout.Button("START LEVEL " + Application.loadedLevel.ToString(), rectStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(btnHeight)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				start = false;
				cDown = true;
				play = true;
				Time.timeScale = 1;
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Use LevelBooster", rectStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(btnHeight)))
			{
				if (Global.SFXVolume == true)
				{
					gameObject.audio.Play();
				}
				start = false;
				cDown = true;
				// Boosted start: both booster objects are activated, one booster is taken from
				// owned item 0 and the owned list is saved at once; play stays false, so at the
				// end of the countdown LevelBooster2.LB is set instead of enabling player control.
				LevelBooster2.ActivateLevelBooster(LevelBooster2.levelBooster);
				LevelBooster2.ActivateLevelBooster(LevelBooster2.levelBoosterF);
				LB = true;
				Time.timeScale = 1;
				Global.owned[0] -= 1;
				PlayerPrefsX.SetIntArray("Owned Assets", Global.owned);
			}
		}
		else
		{
			start = false;
			cDown = true;
			play = true;
			Time.timeScale = 1;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Runs each frame while cDown is true; on the frame when 3 seconds since load is reached it
	/// draws that frame's image and then ends the countdown.
	/// </summary>
	private void CountDown()
	{
		// Calibration is called first, so the tilt baseline is taken in the last fraction of a
		// second before control starts.
		this.Calibrate();
		// The image is chosen by truncated seconds: 0.0 to 0.99 shows index 0, 1.0 to 1.99 index
		// 1, and so on.
		GUI.Label(new Rect(Screen.width / 2 - cDTex[1].width / 2, Screen.height / 2 - Screen.height / 20, cDTex[1].width, Screen.height / 10), cDTex[(int)Time.timeSinceLevelLoad]);
		Color blinkColor = GUI.color;
		blinkColor.a = 1;
		GUI.color = blinkColor;
		// The tutorial text blinks: for the first quarter of each half-second it is drawn at alpha
		// 0.25, e.g. at 1.1 seconds the remainder is 0.1 and it is dimmed, at 1.3 it is 0.3 and it
		// is solid.
		if (Time.timeSinceLevelLoad % 0.5f > 0 && Time.timeSinceLevelLoad % 0.5f < 0.25f)
		{
			blinkColor = GUI.color;
			blinkColor.a = 0.25f;
			GUI.color = blinkColor;
		}
		// The tap hint appears only on level 1 while its stored best score is still zero.
		if (Application.loadedLevel == 1 && Global.score[Application.loadedLevel - 1] == 0)
		{
			GUI.Box(new Rect(0, Screen.height / 2 - Screen.height / 6, Screen.width, Screen.height / 2), "TAP TO JUMP", font);
		}
		blinkColor = GUI.color;
		blinkColor.a = 1;
		GUI.color = blinkColor;
		// Either player control or the booster is switched on, depending on which start button was
		// pressed.
		if (Time.timeSinceLevelLoad >= 3)
		{
			if (play)
			{
				controlScript.enabled = true;
			}
			else
			{
				if (LB)
				{
					LevelBooster2.LB = true;
				}
			}
			cDown = false;
		}
	}

	/// <summary>
	/// The global high score is kept as the sum of each level's best score, so the old best is
	/// taken out before the new one is added; e.g. total 10000 with old best 1500 and new 2200
	/// becomes 10700.
	/// </summary>
	public void CheckScore()
	{
		if (Global.levelScore > Global.score[Application.loadedLevel - 1])
		{
			Global.highScore -= Global.score[Application.loadedLevel - 1];
			Global.score[Application.loadedLevel - 1] = Global.levelScore;
			Global.highScore += Global.score[Application.loadedLevel - 1];
			PlayerPrefs.SetInt("HighScore", Global.highScore);
			hScore = true;
			// The leaderboard submission is skipped when Global.OFOn is true.
			if (!Global.OFOn)
			{
				OpenFeint.SubmitHighScore(Global.highScore, string.Empty, LeaderboardId, true);
			}
		}
	}

	/// <summary>
	/// Stores the device's vertical tilt as the neutral value, taken only while time since load is
	/// between 2.8 and 3 seconds.
	/// </summary>
	public void Calibrate()
	{
		if (Time.timeSinceLevelLoad > 2.8f && Time.timeSinceLevelLoad <= 3)
		{
			Global.calibVar = Input.acceleration.y;
		}
	}

	/// <summary>
	/// The bar shrinks in proportion to the distance left, e.g. start 200 and remaining 50 give
	/// 25%, which at a screen width of 960 is 0.25 × 640 = 160 pixels.
	/// </summary>
	public void GetDistance()
	{
		float startDistance = Global.startDistance;
		// Cast to int before the ratio, so the bar moves in whole-unit steps.
		Global.distance = (int)Mathf.Abs(finish.position.z - ball.transform.position.z);
		float lastDistance = Global.distance;
		distPercent = lastDistance / startDistance * 100;
		distBarLength = distPercent / 100 * Screen.width / 1.5f;
	}

	/// <summary>
	/// Lays out the failure panel in a column: title, "Try Again!", the offer or energy prompt, an
	/// optional free-video button and an optional gap.
	/// </summary>
	public void LoseScreen()
	{
		if (net)
		{
			GUI.enabled = false;
		}
		else
		{
			GUI.enabled = true;
		}
		Color panelColor = GUI.color;
		panelColor.a = 0.6f;
		GUI.color = panelColor;
		GUI.Label(new Rect(Screen.width / 2 - Screen.width / 3, paddingY, Screen.width / 1.5f, Screen.height - btnHeight - paddingY * 3), string.Empty, bgStyle);
		panelColor = GUI.color;
		panelColor.a = 1;
		GUI.color = panelColor;
		GUILayout.BeginArea(new Rect(Screen.width / 2 - Screen.width / 3, paddingY, Screen.width / 1.5f, Screen.height - btnHeight - paddingY * 3));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		font.font = font15;
		GUI.color = Color.red;
		// The energy-failure title needs a taller row, Screen.height/8 instead of /12, for its
		// second line.
		if (eLose)
		{
			GUILayout.Label("LEVEL " + Application.loadedLevel + "  FAILED" + "\nNot enough Energy", font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 8));
		}
		else
		{
			GUILayout.Label("LEVEL " + Application.loadedLevel + "  FAILED", font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 12));
		}
		GUI.color = Color.yellow;
		font.font = font5;
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Try Again!", font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 12));
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		if (eLose)
		{
			GUILayout.Label("HOW ABOUT SOME EXTRA ENERGY?", font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 12));
		}
		else
		{
			GUILayout.Label(offer, font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 12));
		}
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		voltStyle.font = font5;
		freeV.font = font5;
		// The free-video button is shown only when a video is available in the zone; a finished
		// video grants volts via OnVideoFinished.
		if (AdColony.IsVideoAvailable(VideoZoneId))
		{
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Free", freeV, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				AdColony.ShowVideoAd(VideoZoneId);
				Playtomic.Log.CustomMetric("AdColony_Failed");
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		// When owned item 9 is zero, an empty 320×50 label reserves that much space in the column.
		if (Global.owned[9] == 0)
		{
			GUILayout.Space(Screen.height / 8);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(string.Empty, GUILayout.Width(320), GUILayout.Height(50));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		if (createB)
		{
			createB = false;
		}
	}

	/// <summary>
	/// Drawn every frame after Win while wait is true; the area is shorter without a new high
	/// score, because the share buttons are absent.
	/// </summary>
	public void LevelTable()
	{
		if (wait)
		{
			if (net)
			{
				GUI.enabled = false;
			}
			else
			{
				GUI.enabled = true;
			}
			font.normal.textColor = Color.yellow;
			Color panelColor = GUI.color;
			panelColor.a = 0.6f;
			GUI.color = panelColor;
			GUI.Label(new Rect(Screen.width / 2 - Screen.width / 3, paddingY, Screen.width / 1.5f, Screen.height - btnHeight - paddingY * 3), string.Empty, bgStyle);
			panelColor = GUI.color;
			panelColor.a = 1;
			GUI.color = panelColor;
			if (hScore)
			{
				GUILayout.BeginArea(new Rect(Screen.width / 2 - Screen.width / 3, paddingY, Screen.width / 1.5f, Screen.height - btnHeight - paddingY * 3));
			}
			else
			{
				GUILayout.BeginArea(new Rect(Screen.width / 2 - Screen.width / 3, paddingY, Screen.width / 1.5f, Screen.height - btnHeight - paddingY * 3 - Screen.height / 5));
			}
			GUILayout.FlexibleSpace();
			if (hScore)
			{
				GUILayout.FlexibleSpace();
			}
			font.font = font15;
			GUILayout.Label("LEVEL " + Application.loadedLevel + " COMPLETED", font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 12));
			font.font = font5;
			if (hScore)
			{
				font.normal.textColor = Color.red;
				font.font = font15;
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("HIGHSCORE " + Global.SetIntToString(Global.levelScore), font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 20));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				font.normal.textColor = Color.yellow;
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				Color shareColor = GUI.color;
				shareColor.a = 0.7f;
				GUI.color = shareColor;
				GUILayout.FlexibleSpace();
				// Share buttons pass the level score and scene index into the share links; both
				// are drawn at 70% alpha and restored afterwards.
				if (GUILayout.Button(string.Empty, facebook, GUILayout.Width(Screen.width / 8), GUILayout.Height(Screen.height / 15 * Global.AR)))
				{
					Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=http%3A%2F%2Fgame.example%2Ffb_score_post%2Findex4.php%3Fscore%3D" + Global.levelScore.ToString() + "%26level%3D" + Application.loadedLevel);
				}
				GUILayout.Space(paddingX);
				if (GUILayout.Button(string.Empty, twitter, GUILayout.Width(Screen.width / 8), GUILayout.Height(Screen.height / 15 * Global.AR)))
				{
					Application.OpenURL("http://twitter.com/home?status=I+scored+" + Global.levelScore.ToString() + "+in+level+" + Application.loadedLevel + "+while+jumping+and+dodging+transistors+in+%40SampleGameHandle+for+%23Android.Beat+my+score%3ewww.game.example");
				}
				GUILayout.FlexibleSpace();
				shareColor = GUI.color;
				shareColor.a = 1;
				GUI.color = shareColor;
				GUILayout.EndHorizontal();
			}
			else
			{
				font.font = font15;
				font.normal.textColor = Color.yellow;
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("SCORE " + Global.SetIntToString(Global.levelScore), font, GUILayout.Width(Screen.width / 1.5f), GUILayout.Height(Screen.height / 20));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			// CheckStars draws the star row and may grant star volts, so it sits between the score
			// and the volts label in the layout.
			this.CheckStars();
			voltStyle.font = font5;
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			voltStyle.padding.right = Screen.width / 12;
			// Shows this run's volts plus the star points stored for the level, so it can include
			// star volts paid on earlier runs.
			GUILayout.Label("VOLTS  " + Global.SetIntToString(volts + Global.starPoints[Application.loadedLevel - 1]) + " ", voltStyle, GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10 * Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			freeV.font = font5;
			if (AdColony.IsVideoAvailable(VideoZoneId))
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("Free", freeV, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
				{
					AdColony.ShowVideoAd(VideoZoneId);
					Playtomic.Log.CustomMetric("AdColony_Score");
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			if (!hScore)
			{
				if (createB)
				{
					createB = false;
				}
			}
		}
	}

	/// <summary>
	/// Volts shrink with repeat wins: min speed pays 20, 10, 2, 2, 2 and then 0; medium 30, 15, 3,
	/// 3, 3; max 50, 25, 4, 4, 4. The play counter stops at 5, once the reward is zero.
	/// </summary>
	public void AddVolts()
	{
		if (Global.speed == Speed.MIN_SPEED)
		{
			if (Global.levelPlayed[Application.loadedLevel - 1] == 0)
			{
				volts = 20;
				Global.levelPlayed[Application.loadedLevel - 1] += 1;
			}
			else
			{
				if (Global.levelPlayed[Application.loadedLevel - 1] == 1)
				{
					volts = 10;
					Global.levelPlayed[Application.loadedLevel - 1] += 1;
				}
				else
				{
					if (Global.levelPlayed[Application.loadedLevel - 1] == 2)
					{
						volts = 2;
						Global.levelPlayed[Application.loadedLevel - 1] += 1;
					}
					else
					{
						if (Global.levelPlayed[Application.loadedLevel - 1] == 3)
						{
							volts = 2;
							Global.levelPlayed[Application.loadedLevel - 1] += 1;
						}
						else
						{
							if (Global.levelPlayed[Application.loadedLevel - 1] == 4)
							{
								volts = 2;
								Global.levelPlayed[Application.loadedLevel - 1] += 1;
							}
							else
							{
								volts = 0;
							}
						}
					}
				}
			}
		}
		else
		{
			if (Global.speed == Speed.MED_SPEED)
			{
				// Each speed has its own block of play counters, offset by 80 for medium and 160
				// for max, so the array must be large enough for the highest level plus 160.
				if (Global.levelPlayed[Application.loadedLevel + 80 - 1] == 0)
				{
					volts = 30;
					Global.levelPlayed[Application.loadedLevel + 80 - 1] += 1;
				}
				else
				{
					if (Global.levelPlayed[Application.loadedLevel + 80 - 1] == 1)
					{
						volts = 15;
						Global.levelPlayed[Application.loadedLevel + 80 - 1] += 1;
					}
					else
					{
						if (Global.levelPlayed[Application.loadedLevel + 80 - 1] == 2)
						{
							volts = 3;
							Global.levelPlayed[Application.loadedLevel + 80 - 1] += 1;
						}
						else
						{
							if (Global.levelPlayed[Application.loadedLevel + 80 - 1] == 3)
							{
								volts = 3;
								Global.levelPlayed[Application.loadedLevel + 80 - 1] += 1;
							}
							else
							{
								if (Global.levelPlayed[Application.loadedLevel + 80 - 1] == 4)
								{
									volts = 3;
									Global.levelPlayed[Application.loadedLevel + 80 - 1] += 1;
								}
								else
								{
									volts = 0;
								}
							}
						}
					}
				}
			}
			else
			{
				if (Global.speed == Speed.MAX_SPEED)
				{
					if (Global.levelPlayed[Application.loadedLevel + 160 - 1] == 0)
					{
						volts = 50;
						Global.levelPlayed[Application.loadedLevel + 160 - 1] += 1;
					}
					else
					{
						if (Global.levelPlayed[Application.loadedLevel + 160 - 1] == 1)
						{
							volts = 25;
							Global.levelPlayed[Application.loadedLevel + 160 - 1] += 1;
						}
						else
						{
							if (Global.levelPlayed[Application.loadedLevel + 160 - 1] == 2)
							{
								volts = 4;
								Global.levelPlayed[Application.loadedLevel + 160 - 1] += 1;
							}
							else
							{
								if (Global.levelPlayed[Application.loadedLevel + 160 - 1] == 3)
								{
									volts = 4;
									Global.levelPlayed[Application.loadedLevel + 160 - 1] += 1;
								}
								else
								{
									if (Global.levelPlayed[Application.loadedLevel + 160 - 1] == 4)
									{
										volts = 4;
										Global.levelPlayed[Application.loadedLevel + 160 - 1] += 1;
									}
									else
									{
										volts = 0;
									}
								}
							}
						}
					}
				}
			}
		}
		// Both the new balance and the play counters are saved at once, so the reward is not paid
		// twice after a restart.
		tempVolts += volts;
		PlayerPrefsX.SetIntArray("TimesPlayedPerLevel", Global.levelPlayed);
		PlayerPrefs.SetInt("Volts", tempVolts);
		localVDone = true;
	}

	/// <summary>
	/// Compares the stored best score for the level, not this run's score, with a target that rises
	/// by 1000 per speed tier to match the speed bonus from Win.
	/// </summary>
	public void CheckStars()
	{
		int maxScore = 0;
		if (Global.speed == Speed.MIN_SPEED)
		{
			maxScore = Global.maxScore[Application.loadedLevel - 1];
		}
		else
		{
			if (Global.speed == Speed.MED_SPEED)
			{
				maxScore = Global.maxScore[Application.loadedLevel - 1] + 1000;
			}
			else
			{
				if (Global.speed == Speed.MAX_SPEED)
				{
					maxScore = Global.maxScore[Application.loadedLevel - 1] + 2000;
				}
			}
		}
		// For example, with a min-speed target of 5000, a best of 5000 or more earns two stars,
		// 4000 to 4999 one star, and below 4000 none.
		if (Global.score[Application.loadedLevel - 1] >= maxScore)
		{
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(string.Empty, stars[2], GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10 * Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			Global.starsNr[Application.loadedLevel - 1] = 2;
			PlayerPrefsX.SetIntArray("Stars", Global.starsNr);
			// Star points only go up to 40, and only the difference to the stored value is paid
			// (20 more from 20, 30 from 10, 40 from 0), so calls made every frame pay each tier
			// only once.
			if (Global.starPoints[Application.loadedLevel - 1] != 40)
			{
				if (Global.starPoints[Application.loadedLevel - 1] == 20)
				{
					Global.starPoints[Application.loadedLevel - 1] = 40;
					tempVolts += 20;
					PlayerPrefs.SetInt("Volts", tempVolts);
					PlayerPrefsX.SetIntArray("StarPoints", Global.starPoints);
				}
				else
				{
					if (Global.starPoints[Application.loadedLevel - 1] == 10)
					{
						Global.starPoints[Application.loadedLevel - 1] = 40;
						tempVolts += 30;
						PlayerPrefs.SetInt("Volts", tempVolts);
						PlayerPrefsX.SetIntArray("StarPoints", Global.starPoints);
					}
					else
					{
						Global.starPoints[Application.loadedLevel - 1] = 40;
						tempVolts += Global.starPoints[Application.loadedLevel - 1];
						PlayerPrefs.SetInt("Volts", tempVolts);
						PlayerPrefsX.SetIntArray("StarPoints", Global.starPoints);
					}
				}
			}
		}
		else
		{
			if (Global.score[Application.loadedLevel - 1] < maxScore && Global.score[Application.loadedLevel - 1] >= maxScore * 0.8f)
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label(string.Empty, stars[1], GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10 * Global.AR));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				// A level that already holds two stars keeps them, and the one-star payout is
				// skipped.
				if (Global.starsNr[Application.loadedLevel - 1] < 2)
				{
					Global.starsNr[Application.loadedLevel - 1] = 1;
					PlayerPrefsX.SetIntArray("Stars", Global.starsNr);
					// Raises star points to 20, paying 10 from 10 or 20 from 0.
					if (Global.starPoints[Application.loadedLevel - 1] != 20)
					{
						if (Global.starPoints[Application.loadedLevel - 1] == 10)
						{
							Global.starPoints[Application.loadedLevel - 1] = 20;
							tempVolts += 10;
							PlayerPrefs.SetInt("Volts", tempVolts);
							PlayerPrefsX.SetIntArray("StarPoints", Global.starPoints);
						}
						else
						{
							Global.starPoints[Application.loadedLevel - 1] = 20;
							tempVolts += Global.starPoints[Application.loadedLevel - 1];
							PlayerPrefs.SetInt("Volts", tempVolts);
							PlayerPrefsX.SetIntArray("StarPoints", Global.starPoints);
						}
					}
				}
			}
			else
			{
				if (Global.score[Application.loadedLevel - 1] < maxScore * 0.8f)
				{
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label(string.Empty, stars[0], GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10 * Global.AR));
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					// The 10-point first-tier reward is paid only while the level has no star
					// rating and no star points.
					if (Global.starsNr[Application.loadedLevel - 1] < 1)
					{
						Global.starsNr[Application.loadedLevel - 1] = 0;
						PlayerPrefsX.SetIntArray("Stars", Global.starsNr);
						if (Global.starPoints[Application.loadedLevel - 1] == 0)
						{
							Global.starPoints[Application.loadedLevel - 1] = 10;
							tempVolts += Global.starPoints[Application.loadedLevel - 1];
							PlayerPrefs.SetInt("Volts", tempVolts);
							PlayerPrefsX.SetIntArray("StarPoints", Global.starPoints);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// With a 960×640 screen and aspect 1.5, integer division gives paddingX 21, paddingY 14 × 1.5
	/// = 21, btnWidth 192 and btnHeight 42 × 1.5 = 63.
	/// </summary>
	public void GetSizes()
	{
		Global.AR = Camera.main.aspect;
		paddingX = Screen.width / 45;
		paddingY = Screen.height / 45 * Global.AR;
		btnWidth = Screen.width / 5;
		btnHeight = Screen.height / 15 * Global.AR;
		// Font tier by screen width: up to 640 uses small, 641 to 800 medium, above 800 large;
		// each array needs four fonts, in the order font2, font3, font5, font15.
		if (Screen.width <= 640)
		{
			font2 = fontSmall[0];
			font3 = fontSmall[1];
			font5 = fontSmall[2];
			font15 = fontSmall[3];
		}
		else
		{
			if (Screen.width > 640 && Screen.width <= 800)
			{
				font2 = fontMed[0];
				font3 = fontMed[1];
				font5 = fontMed[2];
				font15 = fontMed[3];
			}
			else
			{
				if (Screen.width > 800)
				{
					font2 = fontLarge[0];
					font3 = fontLarge[1];
					font5 = fontLarge[2];
					font15 = fontLarge[3];
				}
			}
		}
	}

	/// <summary>
	/// Callback registered in Start; each finished video adds 200 to the running balance and saves
	/// it.
	/// </summary>
	public void OnVideoFinished()
	{
		Debug.Log("On video finished");
		tempVolts += 200;
		PlayerPrefs.SetInt("Volts", tempVolts);
	}

	/// <summary>
	/// Static so the bonus can be added without an instance; it changes only the shared level
	/// score.
	/// </summary>
	public static void UpdateScore(int bonusPoints)
	{
		Global.levelScore += bonusPoints;
	}
}
