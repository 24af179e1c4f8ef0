/*
 * Drives scene 3's HUD and its pause and game-over panels through their buttons, checking the
 * labels, Time.timeScale and the bestScore and scr prefs.
 */
using UnityEngine;
using Xunit;

// Scene 3: sniperkitplay.
public class SniperKitHudTests : GameTest
{
	[Fact]
	public void TheHudShowsScoreAndBestAndPausingDrawsThePanelWhoseContinueResumes()
	{
		Play.Start(3);
		PlayerPrefs.SetInt("bestScore", 900);
		PlayerPrefs.SetInt("scr", 200);
		Play.Frames(1);
		// Both lines use the custom5 style and show the scr and bestScore prefs set above.
		Assert.Equal(new[] { "Score : 200", "Best   : 900" }, Play.Labels("custom5"));
		Play.Press("texPaused");
		Play.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Shows("pause"));
		Assert.False(Play.Shows("texFire"));
		Play.Press("custom3");
		Assert.False(sniperkitplay.isPaused);
		Assert.Equal(1f, Time.timeScale);
		Play.Frames(1);
		Assert.True(Play.Shows("texFire"));
		// The pause button also resumes.
		Play.Press("texPaused");
		Play.Frames(1);
		Play.Press("texPaused");
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("custom1", 3, 900)]
	[InlineData("custom2", 1, 1200)]
	public void GameOverKeepsTheBestScoreAndReplaysOrLeaves(string button, int scene, int best)
	{
		Play.Start(3);
		PlayerPrefs.SetInt("bestScore", 1000);
		Play.Key(KeyCode.Escape);
		PlayerPrefs.SetInt("scr", best);
		PlayerProperties.playerHealth = 0;
		Play.Frames(1);
		Assert.True(Play.Shows("gameOver"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(System.Math.Max(best, 1000), PlayerPrefs.GetInt("bestScore"));
		Play.Press(button);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("scr"));
		Assert.False(sniperkitplay.isPaused);
	}
}
