/*
 * Each test sets saved progress in Global fields and PlayerPrefs, then plays a level or clicks
 * through the menu using the inherited Game helpers. It then checks Volts, stars, unlocked levels,
 * ball motion, store purchases and the stored highscore. Global.levelPlayed holds 240 counters, 80
 * per difficulty, so level L on Easy, Normal or Hard sits at 0, 80 or 160 plus L - 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that catch real faults: volts, stars, unlocking, the ball, purchases, billing, highscore.
public class Rules : Game
{
	[Theory]
	[InlineData(Speed.MIN_SPEED, 0, 20)]
	[InlineData(Speed.MIN_SPEED, 1, 10)]
	[InlineData(Speed.MIN_SPEED, 2, 2)]
	[InlineData(Speed.MIN_SPEED, 4, 2)]
	[InlineData(Speed.MIN_SPEED, 5, 0)]
	[InlineData(Speed.MED_SPEED, 0, 30)]
	[InlineData(Speed.MED_SPEED, 1, 15)]
	[InlineData(Speed.MED_SPEED, 3, 3)]
	[InlineData(Speed.MED_SPEED, 5, 0)]
	[InlineData(Speed.MAX_SPEED, 0, 50)]
	[InlineData(Speed.MAX_SPEED, 1, 25)]
	[InlineData(Speed.MAX_SPEED, 2, 4)]
	[InlineData(Speed.MAX_SPEED, 5, 0)]
	public void AWinPaysVoltsByTheTimesThatLevelWasWonOnThatDifficulty(int speed, int played, int volts)
	{
		// This is level 1's slot for the chosen difficulty. Every other counter is 5, so the Sum
		// check proves only this one changed: Easy with played 1 pays 10 and leaves 1200 - 5 + 2 =
		// 1197.
		int slot = speed == Speed.MIN_SPEED ? 0 : speed == Speed.MED_SPEED ? 80 : 160;
		Global.levelPlayed = Enumerable.Repeat(5, 240).ToArray();
		Global.levelPlayed[slot] = played;
		// Star records are preset so that Volts holds only the win payment.
		Global.starsNr[0] = 2;
		PlayerPrefsX.SetIntArray("StarPoints", Enumerable.Repeat(40, 80).ToArray());
		PlayerPrefs.SetInt("Dificulty Level", speed);
		Play(1);
		Assert.True(Global.win);
		Assert.Equal(volts, Volts);
		Assert.Equal(System.Math.Min(played + 1, 5), Global.levelPlayed[slot]);
		Assert.Equal(1200 - 5 + System.Math.Min(played + 1, 5), Global.levelPlayed.Sum());
	}

	// The steered run scores only the difficulty's finish bonus: 1000 Easy, 2000 Normal, 3000 Hard.
	[Theory]
	[InlineData(Speed.MIN_SPEED, 1000, "star2", 40)]
	[InlineData(Speed.MIN_SPEED, 1250, "star1", 20)]
	[InlineData(Speed.MIN_SPEED, 1251, "star0", 10)]
	[InlineData(Speed.MED_SPEED, 1000, "star2", 40)]
	[InlineData(Speed.MED_SPEED, 1001, "star1", 20)]
	[InlineData(Speed.MAX_SPEED, 1000, "star2", 40)]
	[InlineData(Speed.MAX_SPEED, 1750, "star1", 20)]
	[InlineData(Speed.MAX_SPEED, 1751, "star0", 10)]
	public void StarsRateTheScoreAgainstMaxScoreAndTheirVoltsArePaidOnce(int speed, int maxScore, string star, int starVolts)
	{
		// With every counter at 5 the win itself pays nothing (see the first test), so Volts
		// counts star volts alone, and the second round must leave them unchanged.
		Global.levelPlayed = Enumerable.Repeat(5, 240).ToArray();
		PlayerPrefs.SetInt("Dificulty Level", speed);
		for (int round = 0; round < 2; round++)
		{
			Play(1, () => Global.maxScore[0] = maxScore);
			Assert.Equal(speed == Speed.MIN_SPEED ? 1000 : speed == Speed.MED_SPEED ? 2000 : 3000, Global.levelScore);
			Assert.NotNull(Styled(star));
			// star[4] - '0' turns "star2" into 2.
			Assert.Equal(star[4] - '0', Global.starsNr[0]);
			Assert.Equal(starVolts, Volts);
		}
	}

	[Theory]
	[InlineData(1, -1, true)]
	[InlineData(41, -1, true)]
	[InlineData(61, -1, true)]
	[InlineData(21, -1, false)]
	[InlineData(2, 1, false)]
	[InlineData(21, 19, true)]
	[InlineData(21, 99, true)]
	[InlineData(62, 220, true)]
	public void ALevelOpensAfterThePreviousLevelOnAnyDifficulty(int level, int played, bool open)
	{
		// Index -1 marks nothing played. Index 19 is level 20 on Easy, 99 is level 20 on Normal
		// and 220 is level 61 on Hard. Index 1 is level 2 itself, which does not open level 2.
		if (played >= 0) Global.levelPlayed[played] = 1;
		// Going by the next test's parameters, these flags mark chapters 3 and 4 bought, so levels
		// 41 and 61 open as chapter starts.
		PlayerPrefsX.SetIntArray("Chapters", new[] { 1, 1 });
		Menu();
		Host.Click("START");
		// Twenty levels per chapter: level 62 gives 61/20 + 1 = chapter 4.
		Host.Click("Chapter " + ((level - 1) / 20 + 1));
		Assert.Equal(open ? "levelOpen" : "levelLocked", Item(level.ToString()).style);
	}

	[Theory]
	[InlineData(40, 0, 0, 0)]
	[InlineData(40, 1, 0, 41)]
	[InlineData(60, 0, 0, 0)]
	[InlineData(60, 1, 0, 0)]
	[InlineData(60, 0, 1, 61)]
	public void NextAfterAChaptersLastLevelNeedsTheNextChapterBought(int level, int chapter3, int chapter4, int next)
	{
		PlayerPrefsX.SetIntArray("Chapters", new[] { chapter3, chapter4 });
		Global.energyLevel = 60;
		Play(level);
		Assert.True(Global.win);
		Host.Click("NEXT");
		// Scene 0 is loaded when the next chapter is not bought.
		Assert.Equal(next, Application.loadedLevel);
	}

	[Fact]
	public void EnergyDrainsOneASecondAndRunningOutLosesALongLevel()
	{
		Level(80);
		// Waits 3.1 seconds before steering, as the other ball tests do.
		Host.Run(3.1f);
		Tilt(0.5f, 0.3f);
		Host.Run(7.1f);
		Assert.Equal(23, Control1.energy);
		Until(() => Control1.energy < 3);
		// Full Normal speed holds while energy is 2 or more; half a second after it drops below 2,
		// speed must be more than 2 under.
		Assert.Equal(Speed.MED_SPEED, Ball.rigidbody.velocity.z);
		Until(() => Control1.energy < 2);
		Host.Run(0.5f);
		Assert.True(Ball.rigidbody.velocity.z < Speed.MED_SPEED - 2);
		Until(() => Global.lose);
		Assert.True(InGameGUI1.eLose);
		// On losing, the ball's rigidbody is gone; one more frame draws the failure text.
		Assert.Null(Ball.rigidbody);
		Host.Frame();
		Assert.True(Shows("LEVEL 80  FAILED\nNot enough Energy") && Shows("HOW ABOUT SOME EXTRA ENERGY?"));
	}

	// Steered round the pick-ups (no boost: Normal speed), then back into the obstacle's lane.
	[Theory]
	[InlineData(0.05f, true)]
	[InlineData(0.1f, false)]
	public void TheShieldDelaysTheObstaclesExplosion(float shield, bool explodes)
	{
		// A shield of 0.05 lets the obstacle explode the ball before Z passes 62; 0.1 does not.
		PlayerPrefs.SetFloat("Shield", shield);
		Level(1);
		Host.Run(3.1f);
		Tilt(0.5f, 0.3f);
		Until(() => Z > 40);
		Tilt(-0.5f, 0.26f);
		// The ball must be back in the obstacle's lane, within half a unit of centre.
		Assert.InRange(Ball.transform.position.x, -0.5f, 0.5f);
		Assert.Equal(Speed.MED_SPEED, Ball.rigidbody.velocity.z);
		Until(() => Z > 62 || Global.lose, 10);
		Assert.Equal(explodes, Global.lose);
	}

	[Theory]
	[InlineData(0.04f, 0)]
	[InlineData(0.07f, -1)]
	[InlineData(0.15f, -2)]
	[InlineData(0.25f, -3)]
	[InlineData(0.3f, -4)]
	[InlineData(0.5f, -6)]
	[InlineData(-0.15f, 2)]
	[InlineData(-0.5f, 6)]
	public void TiltSteersTheBallInBands(float tilt, float sideSpeed)
	{
		Level(1);
		Host.Run(3.1f);
		// Positive y tilt gives negative side speed. 0.04 falls in the dead band, then speed grows
		// in whole steps to 6 at 0.5, mirrored for negative tilt.
		Input.acceleration = new Vector3(0, tilt, 0);
		Host.Run(0.06f);
		Assert.Equal(sideSpeed, Ball.rigidbody.velocity.x);
	}

	[Theory]
	[InlineData(false, 500, true)]
	[InlineData(false, 499, false)]
	[InlineData(true, 500, true)]
	[InlineData(true, 499, false)]
	public void StoreItemsAndBallsSellOnlyForEnoughVolts(bool ball, int volts, bool sold)
	{
		// Both items cost 500: 499 shows the refusal and leaves owned and Volts unchanged.
		PlayerPrefs.SetInt("Volts", volts);
		Menu();
		Host.Click("STORE");
		if (ball) Host.Click("Ball Shop");
		Host.Click(ball ? "FUSION" : "500 Volts");
		Assert.Equal(!sold, Shows("Not Enough Volts"));
		Host.Click("OK");
		// Index 0 records the store item, 1 the FUSION ball.
		Assert.Equal(sold ? 1 : 0, Global.owned[ball ? 1 : 0]);
		Assert.Equal(sold ? volts - 500 : volts, Volts);
	}

	[Theory]
	[InlineData("0,99 $", 5000, "5,000")]
	[InlineData("1,99 $", 20000, "20,000")]
	[InlineData("2,99 $", 50000, "50,000")]
	public void PaidBillingCreditsTheVoltPackAndSaysSo(string button, int volts, string shown)
	{
		Menu();
		Host.Click("STORE");
		// With paid set the billing call succeeds. Button labels are prices, and amounts print
		// with comma thousands.
		IABAndroid.paid = true;
		Host.Click(button);
		Host.Click("SURE");
		Assert.Equal(volts, Volts);
		Assert.True(Shows("You bought\n" + shown + " Volts"));
		Host.Click("Resume");
		// Resume closes the dialog, and the amount stays on screen as a Label.
		Assert.False(Shows("Resume"));
		Assert.Equal("Label", Item(shown).kind);
	}

	[Theory]
	[InlineData(1500, 2000, 5500, "HIGHSCORE 2,000")]
	[InlineData(2500, 2500, 5000, "SCORE 2,000")]
	public void ABetterScoreReplacesTheLevelsScoreInTheTotalAWorseOneDoesNot(int before, int after, int total, string shown)
	{
		// The two scores sum to the stored 5000 highscore, and the run scores 2000. A previous
		// 1500 is replaced, giving 5000 - 1500 + 2000 = 5500, while 2500 stays and the total
		// remains 5000.
		Global.score[0] = before;
		Global.score[1] = 5000 - before;
		PlayerPrefs.SetInt("HighScore", 5000);
		Play(1);
		Assert.True(Shows(shown));
		Assert.Equal(after, Global.score[0]);
		Assert.Equal(total, Global.highScore);
		Assert.Equal(total, PlayerPrefs.GetInt("HighScore"));
	}
}
