/*
 * Tests the title, the level that follows it and the menu. Covered are tap to start, the blinking
 * prompt, the back button, the saved language, Google Play sign-in and the leaderboard. NewRun
 * starts a fresh run, so a test can check which settings carry over from one run to the next.
 */
using UnityEngine;
using Xunit;

// Levels 0 to 2: start, prompt, back button, language and Google Play.
public class TitleTests : GameTest
{
	[Fact]
	public void TapStartsTheGameOnce()
	{
		// The second tap is ignored: a split into two parts means one "StartMusic plays", and the
		// game passes level 1 on its way to level 2.
		string output = Run("tap 400 240", "tap 400 240", "wait 1.1");
		Assert.Equal(2, output.Split("StartMusic plays").Length);
		Assert.Contains("Level 1\nLevel 2", output);
	}

	[Fact]
	public void TapOnTheGooglePlayButtonOrAnOldTouchStartsNothing()
	{
		Run("wait 0.1");
		// A touch in the Moved phase at the start spot, and a tap on the Google Play button at
		// (680, 60), each start nothing.
		Input.touches = new[] { new Touch { position = new Vector3(400, 240, 0), phase = TouchPhase.Moved } };
		Assert.DoesNotContain("StartMusic", Run("wait 0.02", "tap 680 60", "wait 2"));
	}

	[Fact]
	public void PromptBlinksEverySecond()
	{
		// The prompt is hidden at 1.1 s and shown again at 2.1 s.
		Run("wait 1.1");
		Assert.Equal("False", Get("PressToStart", "activeSelf"));
		Run("wait 1");
		Assert.Equal("True", Get("PressToStart", "activeSelf"));
	}

	[Fact]
	public void BackButtonAsksToQuitOnTheTitleAndLeavesTheMenu()
	{
		// Escape and Backspace both open the quit prompt. No closes it, and Exec returns false for
		// Yes, so the run is started again with NewRun.
		Run("key Escape");
		Assert.Equal("True", Get("QuitMenu", "activeSelf"));
		Run("send No OnClick");
		Assert.Equal("False", Get("QuitMenu", "activeSelf"));
		Run("key Backspace");
		Assert.False(Host.Exec("send Yes OnClick"));
		NewRun();
		// On level 2 the back button goes through level 1 back to level 0.
		Assert.Contains("Level 1\nLevel 0", Run("load 2", "key Escape", "wait 0.1"));
	}

	[Fact]
	public void LanguageIsSwitchedSavedAndApplied()
	{
		Run("load 2", "wait 0.1");
		Assert.Equal("Best time : [ff9a19]00:00", Get("BestTime", "text"));
		// The language button switches the menu text, and in level 4 it moves ResetLabel from 100
		// to 120. After NewRun the switched text is still there, and a second press brings both
		// back.
		Run("send OptionButton OnClick", "send LanguageButton OnClick", "load 4", "wait 0.1");
		Assert.Equal("(120.0, 200.0, 0.0)", Get("ResetLabel", "transform.position"));
		NewRun();
		Run("load 2", "wait 0.1");
		Assert.Equal("En iyi zaman : [ff9a19]00:00", Get("BestTime", "text"));
		Run("send OptionButton OnClick", "send LanguageButton OnClick", "load 4", "wait 0.1");
		Assert.Equal("(100.0, 200.0, 0.0)", Get("ResetLabel", "transform.position"));
	}

	[Fact]
	public void GooglePlaySignInIsRememberedForTheNextRun()
	{
		Run("wait 0.1");
		Assert.Equal("True", Get("GooglePlayButton", "activeSelf"));
		// The second click is ignored, the sign-in hides the button, and the next run signs in by
		// itself.
		string output = Run("send GooglePlayButton OnClick", "send GooglePlayButton OnClick");
		Assert.Contains("Ignoring repeated call to Authenticate()", output);
		Assert.Contains("Signed in", output);
		Assert.Equal("False", Get("GooglePlayButton", "activeSelf"));
		NewRun();
		Assert.Contains("Signed in", Run("wait 0.1"));
		Assert.Equal("False", Get("GooglePlayButton", "activeSelf"));
	}

	[Fact]
	public void LeaderboardSignsInAndSendsTheBestTimeFirst()
	{
		// With a best time of 0 the leaderboards open without a score. With BestTime 12, 120 is
		// sent before they open, and a later press only reads the board back.
		string output = Run("load 2", "wait 0.1", "send Leaderboard OnClick", "wait 0.1");
		Assert.Contains("Leaderboards shown", output);
		Assert.DoesNotContain("Score", output);
		NewRun();
		Assert.Contains("Score 120 sent to TRACK1_LEADERBOARD_ID", Run("load 2", "set MyStatic BestTime 12", "send Leaderboard OnClick", "wait 0.1"));
		output = Run("send Leaderboard OnClick");
		Assert.Contains("Leaderboard TRACK1_LEADERBOARD_ID: 120", output);
		Assert.DoesNotContain("sent", output);
		Assert.Contains("Open URL http://play.google.com/store/apps/details?id=", Run("send OptionButton OnClick", "send RateButton OnClick"));
	}
}
