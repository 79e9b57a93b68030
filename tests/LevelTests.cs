using System.Linq;
using UnityEngine;
using Xunit;

// A level: start, the ball, the HUD, pause, win, lose, booster, ads, camera; and the Time Cramp demo.
public class LevelTests : Game
{
	/// <summary>
	/// The countdown is the one Label drawn with an image, and the image name is the digit; null
	/// once the countdown is gone.
	/// </summary>
	static string Countdown() { GUIItem c = Host.LastFrame.FirstOrDefault(i => i.kind == "Label" && i.image != null); return c == null ? null : c.image; }
	static float Alpha(string tag) { return GameObject.FindGameObjectWithTag(tag).renderer.material.color.a; }

	[Fact]
	public void LevelCountsDownThreeSecondsThenTheBallRolls()
	{
		Level(1);
		Assert.Equal("3", Countdown());
		Assert.True(Shows("TAP TO JUMP"));
		// After 1.5 s it reads "2", after 2.9 s "1" with the ball still at z 0, and by 3.4 s it is
		// gone and the ball has moved.
		Host.Run(1.5f);
		Assert.Equal("2", Countdown());
		Host.Run(1.4f);
		Assert.Equal("1", Countdown());
		Assert.Equal(0, Z);
		Host.Run(0.5f);
		Assert.Null(Countdown());
		Assert.True(Z > 0);

		// Owning a booster adds a start dialog that stops time; starting without using it keeps
		// the booster.
		Global.owned[0] = 1;
		Level(1);
		Host.Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("START LEVEL 1") && Shows("Use LevelBooster"));
		Host.Click("START LEVEL 1");
		Host.Run(3.1f);
		Assert.True(Z > 0);
		Assert.Equal(1, Global.owned[0]);
	}

	[Fact]
	public void BallSpeedsUpPicksUpBoostsJumpsTheRampAndHopsTheObstacle()
	{
		// Level 1 checkpoints in z: by 14 the menu's default difficulty speed and 600 points, by
		// 17 boosted to 24 with blur, by 23 the jump boost effect and 800, gone by 29, and past 37
		// in the air with 900.
		Level(1);
		Control1 ball = Ball.GetComponent<Control1>();
		Until(() => Z > 14);
		Assert.Equal(Speed.MED_SPEED, Ball.rigidbody.velocity.z);
		Assert.Equal(600, Global.levelScore);
		Until(() => Z > 17);
		Assert.Equal(24, Ball.rigidbody.velocity.z);
		Assert.True(ball.blurr.active);
		Until(() => Z > 23);
		Assert.NotNull(Ball.transform.FindChild("JumpBoostEFX(Clone)"));
		Assert.Equal(800, Global.levelScore);
		Until(() => Z > 29);
		Assert.Null(Ball.transform.FindChild("JumpBoostEFX(Clone)"));
		Until(() => Z > 37);
		Assert.True(Ball.transform.position.y > 1.5f);
		Assert.Equal(900, Global.levelScore);

		Until(() => Z > 50);
		Assert.Equal(0.5f, Ball.transform.position.y);
		Assert.DoesNotContain("Vibrate", log);
		// A single 0.02 s touch on the ground makes the jump, and the log first gets "Vibrate"
		// here.
		Host.Touch(0.02f);
		Assert.True(Ball.rigidbody.velocity.y > 10);
		Assert.Contains("Vibrate", log);
		Until(() => Global.win || Global.lose);
		Assert.True(Global.win);
	}

	[Fact]
	public void HudShowsScoreVoltsPauseAndADistanceBarColouredByEnergy()
	{
		PlayerPrefs.SetInt("Volts", 150);
		Level(1);
		Until(() => Z > 14);
		Assert.True(Shows("SCORE 600\nVolts 150") && Shows("PAUSE"));
		GUIItem bar = Host.LastFrame.First(i => i.image == "distanceBar");
		// Half-transparent green in level 1 with the bar 400 to 440 wide; level 80 draws it red
		// once its countdown is over.
		Assert.Equal(new Color(0, 1, 0, 0.5f), bar.color);
		Assert.InRange(bar.rect.Value.width, 400, 440);
		Level(80);
		Host.Run(3.1f);
		Assert.Equal(new Color(1, 0, 0, 0.5f), Host.LastFrame.First(i => i.image == "distanceBar").color);
	}

	[Fact]
	public void PauseStopsTheBallFromTheButtonEscapeAndBackground()
	{
		Level(1);
		Host.Run(3.5f);
		Host.Click("PAUSE");
		Assert.True(Global.pause);
		// timeScale 0 makes each frame's deltaTime 0, so no fixed step runs and z stays put over
		// the next second.
		Assert.Equal(0, Time.timeScale);
		float z = Z;
		Host.Run(1);
		Assert.Equal(z, Z);
		Assert.True(Shows("RESUME") && Shows("RESTART") && Shows("Main Menu"));
		Host.Click("SETTINGS");
		// The toggle is labelled with its current state, so clicking "Music on" turns music off.
		Host.Click("Music on");
		Assert.False(Global.MVolume || Global.levelMusic.audio.enabled);
		Host.Click("BACK");
		Host.Click("RESUME");
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.2f);
		Assert.True(Z > z);

		Host.Key("escape");
		Assert.True(Global.pause);
		Host.Key("escape");
		Assert.False(Global.pause);
		Host.Background();
		Assert.True(Global.pause);
		Host.Click("Main Menu");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WinningShowsTheScoreTableAndLeadsOnByNextRestartOrMainMenu()
	{
		Level(1);
		// Rolling straight for 2 s after the countdown and then tilting briefly wins level 1 with
		// 2800 points, 70 volts and two stars.
		Host.Run(5);
		Tilt(0.5f, 0.3f);
		Host.Run(5);
		Assert.True(Shows("LEVEL 1 COMPLETED") && Shows("HIGHSCORE 2,800") && Shows("VOLTS  70 "));
		Assert.NotNull(Styled("star2"));
		Assert.Equal(70, Volts);
		Assert.Equal(2800, Global.score[0]);
		Assert.Equal(2, Global.starsNr[0]);
		Assert.Contains("Playtomic: ScorePerLevel Level1 = 2800", log);
		Host.Click("NEXT");
		Assert.Equal(2, Application.loadedLevel);

		Play(1);
		Host.Click("RESTART");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Global.win);
		Play(1);
		Host.Click("MAIN MENU");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LosingOnTheObstacleOrByFallingShowsTheFailedScreen()
	{
		Level(1);
		Host.Run(3.1f);
		// Without steering the ball hits the obstacle between z 58.5 and 60: its rigidbody and
		// ball are removed and Control1 is disabled, and the failed screen follows half a second
		// later.
		Until(() => !Ball.GetComponent<Control1>().enabled);
		Assert.InRange(Z, 58.5f, 60);
		Assert.Null(Ball.rigidbody);
		Assert.True(Ball.GetComponent<Control1>().ball == null);
		Assert.Contains("Vibrate", log);
		Host.Run(0.5f);
		Assert.True(Global.lose);
		Assert.Equal(1, Global.adCounter);
		Assert.True(Shows("LEVEL 1  FAILED") && Shows("Try Again!") && Shows("RESTART") && Shows("MAIN MENU"));
		Assert.Contains(Host.LastFrame, i => i.text == "TRY A STRONGER BALL" || i.text.StartsWith("GET A") || i.text.Contains(" VOLTS") || i.text.Contains("DIFFICULTY"));
		Host.Click("RESTART");
		Assert.False(Global.lose);

		Host.Run(3.1f);
		// Tilting left for a full second rolls the ball off the track; it is between y -6 and -5
		// when the level is lost.
		Tilt(-0.5f, 1);
		Until(() => Global.lose, 5);
		Assert.InRange(Ball.transform.position.y, -6, -5);
		Assert.True(Shows("LEVEL 1  FAILED"));
		Host.Click("MAIN MENU");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelBoosterCarriesTheBallToTheFinish()
	{
		Global.owned[0] = 1;
		Level(1);
		// The booster is spent at once, in memory and in the saved Owned Assets array.
		Host.Click("Use LevelBooster");
		Assert.Equal(0, Global.owned[0]);
		Assert.Equal(0, PlayerPrefsX.GetIntArray("Owned Assets")[0]);
		Assert.True(LevelBooster2.levelBooster.active && LevelBooster2.levelBoosterF.active);
		Host.Run(3.1f);
		Assert.True(LevelBooster2.LB);
		// After the countdown the booster lifts the ball above y 2 at z 5 exactly, with no
		// rigidbody, and carries it to the finish.
		Until(() => Ball.transform.position.y > 2, 10);
		Assert.Equal(5, Z);
		Assert.Null(Ball.rigidbody);
		Until(() => Global.win, 15);
		Host.Frame();
		Assert.True(Shows("LEVEL 1 COMPLETED"));
		Assert.DoesNotContain(log, l => l.Contains("Can't add component"));
	}

	[Fact]
	public void FullScreenAdShowsAfterFiveLosses()
	{
		// Each run without steering loses on the obstacle; adCounter counts 1 to 4 and is back to
		// 0 on the fifth loss, the only one that shows the ad.
		Internet(true);
		Level(1);
		for (int i = 1; i <= 5; i++)
		{
			Until(() => Global.lose);
			Host.Frame();
			Assert.Equal(i == 5, log.Contains("Mobclix: full-screen ad shown"));
			Assert.Equal(i % 5, Global.adCounter);
			Host.Click("RESTART");
		}
	}

	[Fact]
	public void CameraAndShadowFollowTheBall()
	{
		Level(1);
		Until(() => Z > 37);
		Vector3 b = Ball.transform.position, c = Camera.main.transform.position;
		Vector3 u = GameObject.FindGameObjectWithTag("umbra").transform.position;
		Assert.True(b.y > 1.5f);
		// The camera sits 3 above and 6 behind the ball, and the shadow stays on the ground at y
		// 0.05 with alpha 0.5.
		Assert.Equal(new[] { b.x, b.y + 3, b.z - 6 }, new[] { c.x, c.y, c.z });
		Assert.Equal(new[] { b.x, 0.05f, b.z }, new[] { u.x, u.y, u.z });
		Assert.Equal(0.5f, Alpha("umbra"));

		Tilt(-0.5f, 1);
		Until(() => Ball.transform.position.y < -3, 3);
		// Once the ball falls, the camera no longer has a parent and the shadow's alpha is 0.
		Assert.Null(Camera.main.transform.parent);
		Assert.Equal(0, Alpha("umbra"));
	}

	[Fact]
	public void TimeCrampHalvesTimeForTwoSeconds()
	{
		Host.Load("timeTrack");
		Host.Click("Time Cramp");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(Shows("Time Cramp"));
		// Run counts unscaled steps, so 3.8 s at half speed is 1.9 s of game time, still inside
		// the two seconds; 0.4 s more makes 2.1 s and restores full speed.
		Host.Run(3.8f);
		Assert.Equal(0.5f, Time.timeScale);
		Host.Run(0.4f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("Time Cramp"));
		// a second press gets its own two seconds
		Host.Click("Time Cramp");
		Host.Run(1);
		Assert.Equal(0.5f, Time.timeScale);
	}
}
