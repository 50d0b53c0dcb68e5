using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void TapStartsTheGameOnce()
	{
		string output = Run("tap 400 240", "tap 400 240", "wait 1.1");
		Assert.Equal(1, output.Split("StartMusic plays").Length - 1);
		System.IO.File.WriteAllText("/tmp/out.txt", output + Time.time + " " + Time.timeScale + " " + Time.frameCount);
		Assert.Equal("2", Get("MyStatic", "LoadingScene"));
	}
}
