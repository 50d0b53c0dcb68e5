/*
 * Drives level 4 through the commands given to Run and checks what follows in labels, object
 * activity, MyStatic fields, PlayerPrefs and the returned output text. Each test loads level 4
 * itself and reads state only after the Run that should cause it. Lap and Race build whole races
 * from gate crossings, so the finish menu, gold and best time can be reached without driving. The
 * values these tests observe show the order of the race: a countdown of about three seconds, the
 * race clock, three laps and then the finish menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Level 4: the race. The car's own driving script is not in this code: its values and calls come from
// set and send.
public class RaceTests : GameTest
{
	/// <summary>
	/// One clean lap crosses gate 2, then gate 3, then gate 1, and gate 1 closes the lap.
	/// </summary>
	static readonly string[] Lap = { "send Car OnTriggerEnter 2", "send Car OnTriggerEnter 3", "send Car OnTriggerEnter 1" };

	/// <summary>
	/// Waits drive seconds, crosses gate 1 to start, runs three laps and returns only the output of
	/// the laps. Because the clock reads 0:02 after 5.1 seconds in CountdownThenTheRaceClock, it
	/// starts near 3 seconds, so a drive of 4.2 finishes at 0:01 and a drive of 6.2 finishes at
	/// 0:03.
	/// </summary>
	static string Race(string drive)
	{
		// The output of the wait and the start crossing is dropped, so callers search only the
		// text of the laps and finish.
		Run("wait " + drive, "send Car OnTriggerEnter 1");
		return Run(Lap) + Run(Lap) + Run(Lap) + Run("wait 0.1");
	}

	[Fact]
	public void CountdownThenTheRaceClock()
	{
		// The countdown shows 3 at 1 s, 2 at 2 s and 1 at 2.9 s, and GO at 3.1 s; the 0.9 and 0.2
		// waits sit on either side of the switch near 3 s.
		Run("load 4", "wait 1");
		Assert.Equal("3", Get("StartTimeText", "text"));
		Run("wait 1");
		Assert.Equal("2", Get("StartTimeText", "text"));
		Run("wait 0.9");
		Assert.Equal("1", Get("StartTimeText", "text"));
		Run("wait 0.2");
		Assert.Equal("[54ff4b]GO!", Get("StartTimeText", "text"));
		// The tests observe StartGame 1 while racing, 2 after the finish, and 4 or 3 while paused
		// before or after GO.
		Assert.Equal("1", Get("MyStatic", "StartGame"));
		Run("wait 1");
		Active(false, "StartTimeText");
		Run("wait 1");
		// The label is gone one second after GO, and at 5.1 s in all the race clock shows two
		// whole seconds.
		Assert.Equal("Time: 0:02", Get("Timer", "TimeText.text"));
	}

	[Fact]
	public void LapsCountInOrderAndWrongCrossingsAreTakenBack()
	{
		// The start crossing hides gate 1; crossing gate 2 shows it again and hides gate 2, so
		// only the next gate in order is open.
		Run("load 4", "wait 0.1", "send Car OnTriggerEnter 1");
		Active(false, "1");
		Run("send Car OnTriggerEnter 2");
		Active(true, "1");
		Active(false, "2");
		// Gates 3 and 1 complete the first lap, so the label moves to lap 2 of 3.
		Run("send Car OnTriggerEnter 3", "send Car OnTriggerEnter 1");
		Assert.Equal("LAP : 2 / 3", Get("Lap", "text"));
		// Going back through gate 2 after gate 3 is undone, so this round adds no lap.
		Run("send Car OnTriggerEnter 2", "send Car OnTriggerEnter 3", "send Car OnTriggerEnter 2", "send Car OnTriggerEnter 1");
		Assert.Equal("LAP : 2 / 3", Get("Lap", "text"));
		Run(Lap);
		Assert.Equal("LAP : 3 / 3", Get("Lap", "text"));
		Active(false, "FinishMenu");
		// Ending the third lap sets StartGame to 2 and opens FinishMenu.
		Run(Lap);
		Assert.Equal("2", Get("MyStatic", "StartGame"));
		Active(true, "FinishMenu");
	}

	[Fact]
	public void WrongWayShowsWhileTheCarDrivesAway()
	{
		// Placing the car at z -50 makes it face away from its course and turns on WrongWay, and
		// the 0.02 wait gives the check time to run; putting the car back at the origin turns it
		// off.
		Run("load 4", "wait 0.1", "set Car transform.position 0 0 -50", "wait 0.02");
		Active(true, "WrongWay");
		Run("set Car transform.position 0 0 0", "wait 0.02");
		Active(false, "WrongWay");
	}

	[Fact]
	public void FinishMenuKeepsTheBestTimeAddsGoldAndRacesAgain()
	{
		// The test starts with 10 gold, and after a race with 300 drift points the saved gold is
		// 110, the 100 that DriftGoldText shows.
		PlayerPrefs.SetFloat("CurrentGold", 10);
		// The GooglePlayButton sign-in comes first, and the race sends its score afterwards.
		Run("wait 0.1", "send GooglePlayButton OnClick", "wait 0.1", "load 4", "set MyStatic DriftPoint 300");
		string output = Race("4.2");
		Assert.Contains("Score 10 sent to TRACK1_LEADERBOARD_ID\nBanner shown", output);
		Assert.Equal("Time : [ff9a19]0:01", Get("FinishMenu", "TimeText.text"));
		Assert.Equal("[54ff4b]Best Time : [ff9a19]0:01", Get("FinishMenu", "BestTimeText.text"));
		Assert.Equal("Drift Point : [ff9a19]300", Get("FinishMenu", "DriftPointText.text"));
		Assert.Equal(110, PlayerPrefs.GetFloat("CurrentGold"));
		Run("wait 2");
		Assert.Equal("[ff9a19]100", Get("DriftGoldText", "text"));
		// Retry reloads level 4 after more than 0.9 and at most 1.1 seconds.
		Assert.DoesNotContain("Level", Run("send Retry OnClick", "wait 0.9"));
		Assert.Contains("Level 4", Run("wait 0.2"));
		// A slower second race shows its own time of 0:03 but keeps the best time of 0:01, both on
		// screen and in PlayerPrefs.
		Race("6.2");
		Assert.Equal("Time : [ff9a19]0:03", Get("FinishMenu", "TimeText.text"));
		Assert.Equal("[54ff4b]Best Time : [ff9a19]0:01", Get("FinishMenu", "BestTimeText.text"));
		Assert.Equal("0:01", PlayerPrefs.GetString("Track1BestTimeText"));
		// MainMenu goes through level 1 to level 2 within 0.6 s.
		Assert.Contains("Level 1\nLevel 2", Run("send MainMenu OnClick", "wait 0.6"));
	}

	[Fact]
	public void PauseKeepsTheStateAndControlsAreSaved()
	{
		// A pause during the countdown sets StartGame to 4, stops time and audio, and swaps the
		// throttle control for PauseMenu.
		Run("load 4", "wait 0.1", "send PauseButton OnClick");
		Assert.Equal("4", Get("MyStatic", "StartGame"));
		Assert.Equal("0", Get("Time", "timeScale"));
		Assert.Equal("True", Get("AudioListener", "pause"));
		Active(true, "PauseMenu");
		Active(false, "Throtle");
		// After Resume and 3.1 s the race is running, so pausing now sets StartGame to 3, and the
		// later Resume sets it back to 1.
		Run("send Resume OnClick", "wait 3.1", "send PauseButton OnClick");
		Assert.Equal("3", Get("MyStatic", "StartGame"));
		// Opening Controls copies MyStatic.sensevity into the slider.
		Run("set MyStatic sensevity 0.3", "send Controls OnClick");
		Active(true, "InputController");
		Assert.Equal("0.3", Get("SensevitySlider", "value"));
		// Defaults saves the slider value 0.8 to PlayerPrefs and MyStatic, overwriting the 0.1 set
		// just before.
		Run("set SensevitySlider value 0.8", "set MyStatic sensevity 0.1", "send Defaults OnClick");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("InputControllerSensevity"));
		Assert.Equal("0.8", Get("MyStatic", "sensevity"));
		// Acc saves input mode 1 and gives Acc the orange colour; Arrow saves mode 0 and moves the
		// colour to itself.
		Run("send Acc OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("InputController"));
		Assert.Equal("RGBA(1.000, 0.600, 0.200, 1.000)", Get("Acc", "defaultColor"));
		Run("send Arrow OnClick", "send Back OnClick", "send Resume OnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("InputController"));
		Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Get("Acc", "defaultColor"));
		Assert.Equal("RGBA(1.000, 0.600, 0.200, 1.000)", Get("Arrow", "defaultColor"));
		Assert.Equal("1", Get("MyStatic", "StartGame"));
		Active(true, "Throtle");
		// Quit returns through level 1 to level 2 and sets timeScale and audio back to running.
		Run("send PauseButton OnClick");
		Assert.Contains("Level 1\nLevel 2", Run("send Quit OnClick", "wait 0.6"));
		Assert.Equal("1", Get("Time", "timeScale"));
		Assert.Equal("False", Get("AudioListener", "pause"));
		// With StartGame at 2, as after a finish, the pause button opens no menu.
		Run("load 4", "wait 0.1", "set MyStatic StartGame 2", "send PauseButton OnClick");
		Active(false, "PauseMenu");
	}

	[Fact]
	public void SpeedometerAndNitroGauge()
	{
		// The nitro gauge starts half full.
		Run("load 4", "wait 0.1");
		Assert.Equal("0.5", Get("NosFull", "fillAmount"));
		// At carspeed 100 the label shows 140, the gauge follows NTime 0.2, and the speed sprite's
		// red channel drops into 0.4 to 0.6; at carspeed 10 it climbs back to 1 within a second.
		Run("set MyStatic carspeed 100", "set MyStatic TopSpeed 50", "set MyStatic NTime 0.2", "wait 0.5");
		Assert.Equal("140", Get("Speed", "text"));
		Assert.Equal("0.2", Get("NosFull", "fillAmount"));
		Assert.InRange(Find<UISprite>("Speed").color.r, 0.4f, 0.6f);
		Run("set MyStatic carspeed 10", "wait 1");
		Assert.True(Find<UISprite>("Speed").color.r >= 1);
	}

	[Fact]
	public void DriftPointsShowGrowMoveAndShrink()
	{
		// With DriftErrorPoint set, a 0.1 drift with multiplier 0 shows "100+n", clears the flag
		// and leaves PerfectPoint unscaled.
		Run("load 4", "wait 0.1", "set MyStatic DriftErrorPoint True", "send DriftScore DriftPointTextShow 0.1 0", "wait 1.1");
		Assert.Equal("100+n", Get("DriftScore", "text"));
		Assert.Equal("False", Get("MyStatic", "DriftErrorPoint"));
		Assert.Equal("(0.0, 0.0, 0.0)", Get("PerfectPoint", "transform.localScale"));
		// A 0.35 drift with multiplier 2 shows 700 and "x2", and DriftPoint becomes 800, the 100
		// of the first call plus this 700.
		Run("wait 2", "send DriftScore DriftPointTextShow 0.35 2", "wait 0.5");
		Assert.Equal("700[ff0000]x2", Get("DriftScore", "text"));
		Assert.Equal("800", Get("MyStatic", "DriftPoint"));
		// The score text is at half scale 0.5 s after the call. At 1.1 s PerfectPoint is at 0.3
		// and the text has begun to rise. By 2.1 s the text stands at y 50, and by 3.0 s it has
		// shrunk to nothing.
		Assert.Equal("(0.5, 0.5, 0.5)", Get("DriftScore", "transform.localScale"));
		Run("wait 0.6");
		Assert.Equal("(0.3, 0.3, 0.3)", Get("PerfectPoint", "transform.localScale"));
		Assert.InRange(Find<Transform>("DriftScore").localPosition.y, 1, 10);
		Run("wait 1");
		Assert.Equal("(0.0, 50.0, 0.0)", Get("DriftScore", "transform.localPosition"));
		Run("wait 0.9");
		Assert.Equal("(0.0, 0.0, 0.0)", Get("DriftScore", "transform.localScale"));
	}

	[Fact]
	public void DriftGatesCountAndAHitConeComesBack()
	{
		// At 3.1 s the race is running. Leaving the driftpoint trigger adds one Point, and leaving
		// xbariyer adds none.
		Run("load 4", "wait 3.1", "send Car OnTriggerExit driftpoint", "send Car OnTriggerExit xbariyer");
		Assert.Equal("1", Get("MyStatic", "Point"));
		// Hitting the cone clears Point and sets DriftErrorPoint. The cone keeps its moved place
		// for 2.9 s, then by 3.1 s returns to (5, 0, 20) at rest.
		Run("set Cone transform.position 9 9 9", "set Cone rigidbody.velocity 1 2 3", "send Car OnCollisionEnter Cone");
		Assert.Equal("0", Get("MyStatic", "Point"));
		Assert.Equal("True", Get("MyStatic", "DriftErrorPoint"));
		Run("wait 2.9");
		Assert.Equal("(9.0, 9.0, 9.0)", Get("Cone", "transform.position"));
		Run("wait 0.2");
		Assert.Equal("(5.0, 0.0, 20.0)", Get("Cone", "transform.position"));
		Assert.Equal("(0.0, 0.0, 0.0)", Get("Cone", "rigidbody.velocity"));
	}

	[Fact]
	public void ResetButtonPutsTheCarBack()
	{
		// ResetCar puts the car back at (0, 0.5, 0) after 2.9 s and before 3.1 s, and the car
		// stays where it was until then.
		Run("load 4", "wait 3.1", "set Car transform.position 7 7 7", "send ResetCar OnClick", "wait 2.9");
		Assert.Equal("(7.0, 7.0, 7.0)", Get("Car", "transform.position"));
		Run("wait 0.2");
		Assert.Equal("(0.0, 0.5, 0.0)", Get("Car", "transform.position"));
	}

	[Fact]
	public void SoundHintShowsOnceAfterTheMenu()
	{
		// SoundInfo shows on the first entry to level 4 and is gone after 4 s. A direct reload of
		// level 4 does not show it, but a visit to level 2 in between shows it again.
		Run("load 4", "wait 0.1");
		Active(true, "SoundInfo");
		Run("wait 4");
		Active(false, "SoundInfo");
		Run("load 4", "wait 0.1");
		Active(false, "SoundInfo");
		Run("load 2", "wait 0.1", "load 4", "wait 0.1");
		Active(true, "SoundInfo");
	}

	[Fact]
	public void KeysStopAndStartTimeAndSaveScreenshots()
	{
		// The old file is deleted so that File.Exists proves a new save; F5 sets timeScale to 0,
		// F6 sets it to 1, and each N saves the next numbered screenshot from 250.
		File.Delete("yeni_resim250.png");
		Run("load 4", "key F5");
		Assert.Equal("0", Get("Time", "timeScale"));
		Run("key F6");
		Assert.Equal("1", Get("Time", "timeScale"));
		Assert.Contains("Screenshot yeni_resim250.png\nScreenshot yeni_resim251.png", Run("key N", "key N"));
		Assert.True(File.Exists("yeni_resim250.png"));
	}

	[Fact]
	public void ReplayFollowsTheRecordedPosesFromTheFirstAndHoldsTheLast()
	{
		// The Replay object first takes the first recorded pose, (0, 0.5, 0), then the pose the
		// car was moved to, and stays on that last pose once the recording runs out.
		Run("wait 1", "load 4", "wait 0.1", "set Car transform.position 5 0 0", "wait 0.1", "set Replay play True", "wait 0.02");
		Assert.Equal("(0.0, 0.5, 0.0)", Get("Replay", "transform.position"));
		Run("wait 0.1");
		Assert.Equal("(5.0, 0.0, 0.0)", Get("Replay", "transform.position"));
		Run("wait 1");
		Assert.Equal("(5.0, 0.0, 0.0)", Get("Replay", "transform.position"));
		// Recording stops when the arrays are full; an exception fails the test.
		Run("load 4", "wait 1201", "set Replay play True", "wait 0.1");
	}

	[Fact]
	public void HitsPrintWhatWasHit()
	{
		// Hitting xbariyer prints both xbariyer and bariyer, and hitting the cone prints neither.
		Assert.Contains("xbariyer\nbariyer", Run("load 4", "wait 0.1", "send Car OnCollisionEnter xbariyer"));
		Assert.DoesNotContain("bariyer", Run("send Car OnCollisionEnter Cone"));
	}
}
