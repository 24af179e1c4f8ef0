/*
 * Plays scene 2, the sniper level, checking how AS_Bullet's static counters and the scr pref
 * respond to hits and how they lead through the waves, the pause dialog, game over and the cleared
 * menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 2: sinperkit with the AS_Bullet counters and the static enemies.
public class SniperLevelTests : GameTest
{
	/// <summary>
	/// The running score lives in the scr pref, not in a field.
	/// </summary>
	static int Score { get { return PlayerPrefs.GetInt("scr"); } }

	[Fact]
	public void ABulletLowersTheCounterItsTagNamesDownToZeroAndScores()
	{
		Play.Start(2);
		Play.Frames(1);
		Sniper.ShootAt("StaticEnemyGroup2");
		Assert.Equal(2, AS_Bullet.staticenemy2power);
		// One hit lowers StaticEnemyGroup2's counter from 3 to 2, adds 100 to the score, copies
		// the counter into its mini health bar pref and removes the bullet.
		Assert.Equal(100, Score);
		Assert.Equal(2, PlayerPrefs.GetInt("staticenemyminihealthbar2"));
		Assert.DoesNotContain(Host.Objects(), g => g.name == "SniperBullet(Clone)");
		Sniper.ShootAt("StaticEnemyGroup2", 3);
		Assert.Equal(0, AS_Bullet.staticenemy2power);
		// Three more hits would take the counter to -1, but it stops at 0, and the score is 300,
		// not 400: a hit on a counter already at zero scores nothing.
		Assert.Equal(300, Score);
		Assert.Equal(0, PlayerPrefs.GetInt("staticenemyminihealthbar2"));
		Sniper.ShootAt("StaticEnemy");
		Assert.Equal(2, AS_Bullet.enemypower);
		// A hit on StaticEnemy lowers enemypower and leaves staticenemypower at 3, so the counter
		// is chosen by the tag that was hit, not by the name.
		Assert.Equal(3, AS_Bullet.staticenemypower);
	}

	[Fact]
	public void ABulletOnAnotherTagLowersNothing()
	{
		Play.Start(2);
		Play.Frames(1);
		var bullet = (GameObject)Object.Instantiate(Play.Find("SniperKit").GetComponent<sinperkit>().bullet, new Vector3(0, 1, 5), Quaternion.identity);
		// Fired straight at the player from 5 units away, the bullet hits no enemy tag; it is
		// removed, and neither the score nor any counter changes.
		bullet.rigidbody.velocity = new Vector3(0, 0, -600);
		Play.Frames(2);
		Assert.True(bullet == null);
		Assert.Equal(0, Score);
		Assert.Equal(3, AS_Bullet.enemypower);
	}

	[Fact]
	public void TheCountersLeadThroughWavesTwoAndThreeToTheClearedMenu()
	{
		Play.Start(2);
		Play.Seconds(1.1f);
		Assert.True(Play.Shows("twave1"));
		Play.Seconds(3.1f);
		Assert.True(Play.Shows("killAllEnemies"));
		Sniper.ShootAt("Level1StaticEnemy", 3);
		Sniper.ShootAt("StaticEnemyGroup2", 3);
		// Wave 2 does not appear the moment wave 1 falls; it only exists after the wave2 banner
		// and another 3.1 s.
		Assert.Null(Play.Find("wave2"));
		Sniper.ShootAt("StaticEnemy", 3);
		Play.Seconds(3.1f);
		Assert.True(Play.Shows("twave2"));
		Play.Seconds(3.1f);
		Assert.NotNull(Play.Find("wave2"));
		Assert.NotNull(Play.Find("model"));

		foreach (var enemy in new[] { "StaticEnemyGroup3", "StaticEnemyGroup4", "StaticEnemyGroup5", "SandbagEnemy", "Soldier" })
			Sniper.ShootAt(enemy, 3);
		Play.Seconds(3.1f);
		Assert.True(Play.Shows("twave3"));
		Play.Seconds(3.1f);
		Assert.NotNull(Play.Find("wave3"));
		Play.Seconds(3.1f);
		Assert.False(Play.Shows("AllClear"));
		Sniper.ShootAt("StaticEnemyGroup6", 3);
		Sniper.ShootAt("StaticEnemyGroup7", 3);
		// Clearing the last two enemies does not show AllClear at once; it takes up to 3.6 s more.
		Assert.False(Play.Shows("AllClear"));
		Play.Seconds(3.6f);
		Assert.True(Play.Shows("AllClear"));
		Assert.Equal("MORE LEVELS COMING SOON!", Play.Find("SniperKit").GetComponent<sinperkit>().morelevelscoming.text);
		Play.Seconds(3.1f);
		Assert.True(Play.Shows("missionCleared"));
		Assert.Single(Host.Events, "ad: Leadbolt display");
		Play.Press("custom1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, AS_Bullet.staticenemy3power);
		// Replaying reloads scene 2 with the counters back at 3 and the coming-soon text cleared.
		Assert.Equal("", Play.Find("SniperKit").GetComponent<sinperkit>().morelevelscoming.text);
	}

	[Fact]
	public void HealthDrainsWhileDamageOrHealthlessIsSet()
	{
		Play.Start(2);
		Play.Frames(1);
		PlayerPrefs.SetInt("damage", 1);
		Play.Frames(10);
		// Health drains 0.325 per frame while damage is set: after ten frames, 1000 − 3.25 =
		// 996.75.
		Assert.Equal(1000f - 10 * 0.325f, PlayerProperties.playerHealth, 2);
		Assert.NotNull(Play.Find("playerDamage"));
		PlayerPrefs.SetInt("damage", 0);
		Play.Frames(1);
		Assert.Null(Play.Find("playerDamage"));
		// Paused, neither the flag nor StaticEnemy in range drains health.
		PlayerPrefs.SetInt("damage", 1);
		// StaticEnemy is placed within 5 units of the player, inside its attack range, so only the
		// pause keeps health from falling.
		Play.Find("StaticEnemy").transform.position = new Vector3(0, 1, 4);
		Play.Press(Sniper.Pause);
		float health = PlayerProperties.playerHealth;
		Play.Seconds(2f);
		Assert.Equal(health, PlayerProperties.playerHealth);
		Assert.True(Play.Shows("pause"));
	}

	[Fact]
	public void ThePauseDialogResumesRestartsWithFreshCountersOrLeaves()
	{
		Play.Start(2);
		Play.Frames(1);
		Sniper.ShootAt("StaticEnemy");
		Play.Press(Sniper.Pause);
		Play.Frames(1);
		Assert.True(Play.Shows("pause"));
		Assert.Equal(0f, Time.timeScale);
		Play.Press(Sniper.Resume);
		Assert.Equal(1f, Time.timeScale);
		// Escape opens the same pause dialog that the pause button does.
		Play.Key(KeyCode.Escape);
		Play.Frames(1);
		Play.Press(Sniper.Restart);
		Assert.Equal(2, Application.loadedLevel);
		// Restart reloads scene 2 with enemypower back at 3 and the score at 0, even though
		// StaticEnemy was hit before.
		Assert.Equal(3, AS_Bullet.enemypower);
		Assert.Equal(0, Score);
		Play.Press(Sniper.Pause);
		Play.Frames(1);
		Play.Press(Sniper.Menu);
		Assert.Equal(0, Application.loadedLevel);
		// Leaving through the menu button loads scene 0 and sets chkfortext to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("chkfortext"));
	}

	[Fact]
	public void TheEnemiesBringTheGameOverPanelWhichKeepsABeatenBestScore()
	{
		Play.Start(2);
		PlayerPrefs.SetInt("bestScore", 50);
		Play.Frames(1);
		Sniper.ShootAt("StaticEnemy");
		// Waits for the enemies to kill the player, at most 120 × 60 frames, then 2.6 s more for
		// the game-over panel.
		for (int frame = 0; frame < 120 * 60 && PlayerProperties.playerHealth > 0; frame++) Play.Frames(1);
		Play.Seconds(2.6f);
		Assert.True(Play.Shows("gameOver"));
		// The best score of 50 is beaten by the 100 scored for the hit on StaticEnemy.
		Assert.Equal(100, PlayerPrefs.GetInt("bestScore"));
		Play.Press("custom2");
		Assert.Equal(0, Application.loadedLevel);
	}
}
