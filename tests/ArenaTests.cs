/*
 * Drives level 5 through the host and checks the timer label, MyStatic.StartGame, the finish menu
 * and saved prefs. A race ends in two steps: StartGame reads 1, then about 0.4 s later it reads 2
 * and FinishMenu is active.
 */
using UnityEngine;
using Xunit;

// Level 5: the arena, a countdown from 0:59 that each drift lengthens.
public class ArenaTests : GameTest
{
	[Fact]
	public void ClockCountsDownFromFiftyNineAndEndsTheRace()
	{
		Run("load 5", "wait 3.1");
		Assert.Equal("Time: 0:59", Get("Timer", "TimeText.text"));
		Run("wait 58.8");
		Assert.Equal("1", Get("MyStatic", "StartGame"));
		Active(false, "FinishMenu");
		Run("wait 0.4");
		Assert.Equal("2", Get("MyStatic", "StartGame"));
		Active(true, "FinishMenu");
	}

	[Fact]
	public void DriftsAddFiveSecondsAndTheClockStillEndsPastAMinute()
	{
		// The clock shows 0:59 at 3.1 s, so at 4.1 s it reads 0:58; a drift of 0.7 scores 700 and
		// adds five seconds, which gives 1:03.
		Run("load 5", "wait 4.1", "send DriftScore DriftPointTextShow 0.7 0");
		Assert.Equal("PT:700", Get("PT", "text"));
		Assert.Equal("Time: 1:03", Get("Timer", "TimeText.text"));
		Run("wait 1");
		Assert.Equal("Time: 1:02", Get("Timer", "TimeText.text"));
		Run("send DriftScore DriftPointTextShow 0.2 0");
		Assert.Equal("PT:900", Get("PT", "text"));
		Run("wait 66.7");
		Assert.Equal("1", Get("MyStatic", "StartGame"));
		Run("wait 0.4");
		Assert.Equal("2", Get("MyStatic", "StartGame"));
	}

	[Fact]
	public void FinishKeepsTheBestDriftAddsGoldAndRetries()
	{
		PlayerPrefs.SetFloat("ArenaDriftPoint", 900);
		PlayerPrefs.SetFloat("CurrentGold", 5);
		Run("wait 0.1", "send GooglePlayButton OnClick", "load 5", "wait 3.1", "send DriftScore DriftPointTextShow 0.7 0");
		// 700 stays below the stored 900, so no score is sent and the best stays 900; gold grows
		// by a third of the drift.
		Assert.DoesNotContain("Score", Run("wait 65"));
		Assert.Equal("[54ff4b]Best Drift : [ff9a19]900", Get("FinishMenu", "BestTimeText.text"));
		Assert.Equal("Drift Point : [ff9a19]700", Get("FinishMenu", "DriftPointText.text"));
		Assert.Equal(5 + 700 / 3f, PlayerPrefs.GetFloat("CurrentGold"), 3);
		Assert.Contains("Level 5", Run("send Retry OnClick", "wait 1.1"));
		Run("wait 3.1", "send DriftScore DriftPointTextShow 0.5 2");
		// The second race scores 1000, beats 900, and is both sent and saved.
		Assert.Contains("Score 1000 sent to TRACK2_LEADERBOARD_ID", Run("wait 65"));
		Assert.Equal("[54ff4b]Best Drift : [ff9a19]1000", Get("FinishMenu", "BestTimeText.text"));
		Assert.Equal(1000, PlayerPrefs.GetFloat("ArenaDriftPoint"));
	}
}
