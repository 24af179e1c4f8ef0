/*
 * Plays scene 2 and checks its enemies' movement, attacks, deaths and score pop-ups, aiming with
 * Sniper.ShootAt and setting the PlayerPrefs flags that the scripts read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 2's enemies: Level1StaticEnemyAI1, StaticEnemyAI1 and the StaticEnemyAIgroup scripts.
public class SniperEnemyTests : GameTest
{
	static float Distance(string name) { return Vector3.Distance(Play.Find(name).transform.position, Play.Find("Player").transform.position); }

	[Fact]
	public void AnEnemyInRangeChasesAttacksSetsHealthlessAndPopsItsScoreAsItsKeyFalls()
	{
		Play.Start(2);
		Play.Frames(1);
		float start = Distance("Level1StaticEnemy");
		Play.Seconds(1f);
		Assert.True(Distance("Level1StaticEnemy") < start);
		Play.Seconds(8f);
		// After nine seconds the first enemy has stopped within 5 units of the player, set
		// healthless to 1 and lowered the player's health.
		Assert.True(Distance("Level1StaticEnemy") <= 5f);
		Assert.Equal(1, PlayerPrefs.GetInt("healthless"));
		Assert.True(PlayerProperties.playerHealth < 1000f);
		var enemy = Play.Find("Level1StaticEnemy").GetComponent<Level1StaticEnemyAI1>();
		Assert.Equal("", enemy.enemyscore.text);
		Sniper.ShootAt("Level1StaticEnemy");
		Play.Frames(1);
		// The score pop-up shows "+100" on the frame after the hit and is gone again 1.6 s later.
		Assert.Equal("+100", enemy.enemyscore.text);
		Play.Seconds(1.6f);
		Assert.Equal("", enemy.enemyscore.text);
	}

	[Fact]
	public void EnemiesShotToZeroPlayTheirDeathFreezeStopHurtingAndLeave()
	{
		Play.Start(2);
		Play.Seconds(9f);
		Assert.Equal(1, PlayerPrefs.GetInt("healthless"));
		Sniper.ShootAt("Level1StaticEnemy", 3);
		Sniper.ShootAt("StaticEnemy", 3);
		// StaticEnemyGroup1 is never shot here, yet it must be dying along with the two enemies
		// that were.
		var dying = new[] { "Level1StaticEnemy", "StaticEnemyGroup1", "StaticEnemy" }.Select(Play.Find).ToArray();
		Assert.All(dying, g => Assert.True(g.animation.IsPlaying("Daying_on_belt")));
		var place = dying[0].transform.position;
		float health = PlayerProperties.playerHealth;
		Play.Seconds(1f);
		Assert.Equal(0, PlayerPrefs.GetInt("healthless"));
		Assert.Equal(health, PlayerProperties.playerHealth);
		// A second into the death animation the enemies have cleared healthless, done no more harm
		// and not moved; within 3.6 s all three are destroyed.
		Assert.Equal(place, dying[0].transform.position);
		Play.Seconds(2.6f);
		Assert.All(dying, g => Assert.True(g == null));
	}

	[Fact]
	public void AGroupEnemyWaitsForItsFlagAndStaticEnemyAI1HurtsThePlayerInRange()
	{
		Play.Start(2);
		Play.Frames(1);
		// StaticEnemy is moved far away, so neither enemy moves: the group enemy is waiting for
		// its flag and StaticEnemy is out of range.
		Play.Find("StaticEnemy").transform.position = new Vector3(-12, 1, 44);
		float start = Distance("StaticEnemyGroup1");
		float far = Distance("StaticEnemy");
		Play.Seconds(1f);
		Assert.Equal(start, Distance("StaticEnemyGroup1"), 3);
		Assert.Equal(far, Distance("StaticEnemy"), 3);
		PlayerPrefs.SetInt("enemy2active", 1);
		Play.Find("StaticEnemy").transform.position = new Vector3(0, 1, 8);
		Play.Seconds(1f);
		Assert.True(Distance("StaticEnemyGroup1") < start);
		Assert.True(Distance("StaticEnemy") <= 5f);
		float health = PlayerProperties.playerHealth;
		Play.Seconds(1f);
		// Once StaticEnemy stands in range, the player must lose at least 24 health in a second
		// (0.8 × 30).
		Assert.True(health - PlayerProperties.playerHealth >= 0.8f * 30);
	}

	[Fact]
	public void EachEnemyAttackingInRangeKeepsASingleFlameChain()
	{
		Play.Start(2);
		// All waves are switched on and every group's flag is set, so each of the nine enemies is
		// live at once.
		foreach (var wave in Play.Find("SniperKit").GetComponent<sinperkit>().enemiesCollection) wave.SetActive(true);
		Play.Frames(1);
		foreach (var key in new[] { "enemy2active", "enemy3", "enemy4", "enemy8" }) PlayerPrefs.SetInt(key, 1);
		var enemies = new[] { "Level1StaticEnemy", "StaticEnemyGroup1", "StaticEnemyGroup2", "StaticEnemy", "StaticEnemyGroup3",
			"StaticEnemyGroup4", "StaticEnemyGroup5", "StaticEnemyGroup6", "StaticEnemyGroup7" };
		for (int i = 0; i < enemies.Length; i++)
			Play.Find(enemies[i]).transform.position = new Vector3(3 * Mathf.Sin(i * 0.7f), 1, 3 * Mathf.Cos(i * 0.7f));
		Assert.Equal(enemies.Length, Play.Spawned("flame(Clone)", 180));
	}
}
