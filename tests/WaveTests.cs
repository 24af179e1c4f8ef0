/*
 * Checks how PlayerFire runs scene 1 over time: the wave banners, the level-cleared and game-over
 * panels and their buttons, the health drain with its HUD bar, and pause. ClearTheLevel plays all
 * three waves with the machine gun, so the panel test can go on from that state to check each
 * button's scene load, time scale and level2unlock key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1's waves, health, pause and game over, as PlayerFire runs them.
public class WaveTests : GameTest
{
	/// <summary>
	/// Counts the capsule colliders under a wave's root in PlayerFire's level array.
	/// </summary>
	static int Capsules(int level) { return Street.Fire.level[level].GetComponentsInChildren(typeof(CapsuleCollider)).Length; }

	// Plays the street level from its start to the level-cleared panel.
	static void ClearTheLevel()
	{
		Play.Start(1);
		Play.Frames(1);
		Assert.True(Play.Shows("wave1"));
		Play.Seconds(3.1f);
		Assert.True(Play.Shows("killAllEnemies"));
		Play.Press(Street.MachineGun);

		Street.FightUntil(() => Play.Shows("wave2"));
		Assert.Equal(1, Capsules(0));
		// Either of these two enemies being dead is accepted when wave 2's banner appears.
		Assert.True(PlayerFire.level1SE4health == 0 || PlayerFire.level1PE2health == 0);
		Assert.Null(Play.Find("level1"));
		Play.Seconds(3.1f);
		Assert.Equal(2, PlayerFire.currentwave);

		Street.FightUntil(() => Play.Shows("wave3"));
		Assert.True(PlayerFire.level1SE5health == 0 || PlayerFire.level1PE5health == 0);
		Play.Seconds(3.1f);
		Assert.Equal(3, PlayerFire.currentwave);

		Street.FightUntil(() => Play.Shows("AllClear"));
		Assert.Equal(0, Capsules(2));
		Play.Seconds(2.6f);
		Assert.True(Play.Shows("levelCleared"));
		// The cleared panel stops time; the panel tests then check that each button sets the time
		// scale back to 1.
		Assert.Equal(0f, Time.timeScale);
	}

	[Theory]
	[InlineData("custom24", 1)]
	[InlineData("custom2", 0)]
	[InlineData("custom25", 2)]
	public void TheWavesLeadToTheLevelClearedPanelWhoseButtonsReplayLeaveOrGoOn(string button, int scene)
	{
		ClearTheLevel();
		Play.Press(button);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		// Only the button that loads scene 2 saves level2unlock as 1.
		Assert.Equal(scene == 2 ? 1 : 0, PlayerPrefs.GetInt("level2unlock"));
	}

	[Fact]
	public void HealthDrainsWhileAnEnemyLivesAndTheHudBarFollowsIt()
	{
		Play.Start(1);
		// Health holds at 1000 for the first 5.9 s and drops within the next second.
		Play.Seconds(5.9f);
		Assert.Equal(1000f, PlayerProperties.playerHealth);
		Assert.Null(Play.Find("playerDamage"));
		Play.Seconds(1f);
		Assert.True(PlayerProperties.playerHealth < 1000f);
		Assert.NotNull(Play.Find("playerDamage"));
		var bar = Play.Drawn("innerhealthbar").Rect.width;
		// For example, at 1000 health the bar is 360 / 1.5515, about 232.0 wide, compared to one
		// decimal place.
		Assert.Equal(PlayerProperties.playerHealth / 1000f * 360 / 1.5515f, bar, 1);
	}

	[Fact]
	public void PauseFreezesTimeAndPendingInvokesAndHidesTheTouchPad()
	{
		Play.Start(1);
		Play.Seconds(1f);
		Play.Press(Street.Pause);
		Assert.True(PlayerFire.isPause);
		// While paused, five seconds pass without chkwave1 being set; after resuming it is set
		// within 2.1 s.
		Play.Seconds(5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(PlayerFire.chkwave1);
		Assert.Null(Play.Find("touchPad"));
		Assert.True(Play.Shows("pause"));
		Play.Press(Street.Resume);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Play.Find("touchPad"));
		Play.Seconds(2.1f);
		Assert.True(PlayerFire.chkwave1);
		// The five paused seconds queued no drain calls to fall due all at once.
		Play.Seconds(4f);
		Assert.True(PlayerProperties.playerHealth > 980f);

		// Escape pauses just as the pause button does.
		Play.Key(KeyCode.Escape);
		Assert.True(PlayerFire.isPause);
		Play.Frames(1);
		Play.Press(Street.Restart);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(PlayerFire.isPause);
		Play.Frames(1);
		Assert.True(Play.Shows("wave1"));

		Play.Press(Street.Pause);
		Play.Frames(1);
		Play.Press(Street.PauseMenu);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(levelselection.chktext);
	}

	[Theory]
	[InlineData("custom1", 100000, 1)]
	[InlineData("custom2", 0, 0)]
	public void AtZeroHealthTheGameOverPanelKeepsTheBestScoreOnlyWhenBeaten(string button, int best, int scene)
	{
		Play.Start(1);
		PlayerPrefs.SetInt("bestScore", best);
		Play.Frames(1);
		Street.ShootAt("SE1");
		// Waits up to 7200 frames for the enemy shot above to drain health to zero.
		for (int frame = 0; frame < 120 * 60 && PlayerProperties.playerHealth > 0; frame++) Play.Frames(1);
		Play.Frames(1);
		Assert.True(Play.Shows("YouLose"));
		Play.Seconds(2.6f);
		Assert.True(Play.Shows("gameOver"));
		Assert.Equal(0f, Time.timeScale);
		// The run scores 100, so a saved best of 0 becomes 100 while 100000 is kept.
		Assert.Equal(best > 100 ? best : 100, PlayerPrefs.GetInt("bestScore"));
		Play.Press(button);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}
}
