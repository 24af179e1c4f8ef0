/*
 * Checks scene 1's soldiers end to end: each test restarts the scene with Play.Start(1), moves
 * time on with Play.Frames or Play.Seconds, and acts through Street's aiming and firing or by
 * setting the scripts' statics and PlayerPrefs directly. It then asserts on positions, animations,
 * spawned clones and the GUI calls in Host.Drawn. Bullet builds mini-tank bullets from SE1's
 * prefab for the last two tests, and GameTest fails any test whose scripts logged an error.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1's enemies: the SEAIgroup soldiers, their health bars and their mini-tank bullets.
public class EnemyTests : GameTest
{
	/// <summary>
	/// Dereferences the found object straight away, so it only suits enemies that still exist; a
	/// missing name throws instead of giving null.
	/// </summary>
	static Vector3 At(string name) { return Play.Find(name).transform.position; }

	[Fact]
	public void EnemiesStayStillUntilWaveOneIsOverThenChaseAttackAndFire()
	{
		Play.Start(1);
		var start = At("SE1");
		// SE1 must not move in the first 2.9 s but must have closed on the player by 3.4 s, which
		// pins the start of the chase between the two.
		Play.Seconds(2.9f);
		Assert.Equal(start, At("SE1"));
		Play.Seconds(0.5f);
		Assert.True(Vector3.Distance(At("SE1"), Street.Player.position) < Vector3.Distance(start, Street.Player.position));
		var se1 = Play.Find("SE1").GetComponent<SEAIgroup1>();
		Assert.True(Play.Find("SE1").animation.IsPlaying(se1.runAnim.name));
		Play.Seconds(3f);
		Assert.True(Vector3.Distance(At("SE1"), Street.Player.position) <= se1.attackDist);
		Assert.True(Play.Find("SE1").animation.IsPlaying(se1.attackAnim.name));
		float health = PlayerProperties.playerHealth;
		bool fired = false;
		// Polls for up to 300 frames, because the first shot's timing is not fixed; a copy made by
		// Instantiate carries the "(Clone)" suffix that the name check looks for.
		for (int frame = 0; frame < 300 && !fired; frame++)
		{
			Play.Frames(1);
			fired = Host.Objects().Any(g => g.name == "MiniTankBullet(Clone)");
		}
		Assert.True(fired);
	}

	[Fact]
	public void EnemiesFreezeOnPauseAndIdleOnceThePlayerIsDead()
	{
		Play.Start(1);
		Play.Seconds(4f);
		Play.Press(Street.Pause);
		var paused = At("SE1");
		Play.Seconds(1f);
		Assert.Equal(paused, At("SE1"));
		Assert.False(Play.Find("SE1").animation.isPlaying);
		// Pausing is checked three ways: the position holds, the animation stops and the rigidbody
		// is locked with FreezeAll.
		Assert.Equal(RigidbodyConstraints.FreezeAll, Play.Find("SE1").rigidbody.constraints);
		Play.Press(Street.Resume);
		// Health is set to zero directly rather than earned in play, and one frame is enough for
		// SE3 to switch to its idle animation and then stay put.
		PlayerProperties.playerHealth = 0;
		Play.Frames(1);
		var se3 = Play.Find("SE3").GetComponent<SEAIgroup3>();
		Assert.True(Play.Find("SE3").animation.IsPlaying(se3.idleAnim.name));
		var still = At("SE3");
		Play.Seconds(1f);
		Assert.Equal(still, At("SE3"));
	}

	[Fact]
	public void SEAIgroup3WakesItsNextEnemiesAsItsCounterFalls()
	{
		Play.Start(1);
		Play.Frames(1);
		// PE3 only exists once SE3 takes its first hit, and SE4 only after the third, so each step
		// of SE3's counter brings in a different enemy.
		Assert.Null(Play.Find("PE3"));
		Street.ShootAt("SE3");
		Play.Frames(1);
		Assert.NotNull(Play.Find("PE3"));
		Assert.Null(Play.Find("SE4"));
		Play.Seconds(0.25f);
		Street.ShootAt("SE3");
		Play.Seconds(0.25f);
		Street.ShootAt("SE3");
		Play.Frames(1);
		Assert.NotNull(Play.Find("SE4"));
	}

	[Fact]
	public void HealthBarsFollowTheirCounterAboveTheirEnemy()
	{
		Play.Start(1);
		Play.Frames(1);
		var bar = Host.Drawn.Where(c => c.Kind == "Scrollbar").ToList();
		// At the start only two enemies have bars, each full: "3 of 0..3" is value 3 in the range
		// 0 to 3.
		Assert.Equal(2, bar.Count);
		Assert.All(bar, b => Assert.Equal("3 of 0..3", b.Content));
		Street.ShootAt("SE1");
		Play.Frames(1);
		var se1 = Host.Drawn.First(c => c.Kind == "Scrollbar");
		Assert.Equal("2 of 0..3", se1.Content);
		// SE1 stands straight ahead: its bar is centred on the screen, above the middle.
		Assert.Equal(Scenes.Width / 2 - 55, se1.Rect.x, 1);
		Assert.True(se1.Rect.y < Scenes.Height / 2);
		// Turned away, the enemies are behind the camera and no bar is drawn.
		Host.Look(180f / Street.Player.GetComponent<MouseLock>().sensitivityX, 0);
		Play.Frames(1);
		Assert.DoesNotContain(Host.Drawn, c => c.Kind == "Scrollbar");
	}

	[Fact]
	public void ThePE1BarShowsOnlyOnceLevel1PE1IsActivated()
	{
		Play.Start(1);
		Play.Frames(1);
		Play.Press(Street.Rocket);
		Street.ShootAt("SE1");
		Play.Frames(2);
		Assert.NotNull(Play.Find("PE1"));
		// With PE1 present a third bar is drawn, and clearing the level1PE1activated pref alone
		// removes it on the next frame.
		Assert.Equal(3, Host.Drawn.Count(c => c.Kind == "Scrollbar"));
		PlayerPrefs.SetInt("level1PE1activated", 0);
		Play.Frames(1);
		Assert.Equal(2, Host.Drawn.Count(c => c.Kind == "Scrollbar"));
	}

	[Fact]
	public void PE2AttackingInRangeKeepsASingleFlameChain()
	{
		Play.Start(1);
		Play.Frames(1);
		PlayerFire.level1SE2health = 1;
		Play.Frames(1);
		Play.Find("PE2").transform.position = new Vector3(0, 1, 3);
		// Spawned adds up the flame copies seen on each of 150 frames, so a result of 1 means one
		// flame that lasted a single frame; a flame made every frame while PE2 attacks would count
		// close to 150.
		Assert.Equal(1, Play.Spawned("flame(Clone)", 150));
	}

	/// <summary>
	/// Instantiate returns the prefab's type, a Transform here, and the bullet moves only by the
	/// velocity given, so a zero velocity leaves it parked.
	/// </summary>
	static GameObject Bullet(Vector3 from, Vector3 velocity)
	{
		var se1 = Play.Find("SE1").GetComponent<SEAIgroup1>();
		var bullet = (Transform)Object.Instantiate(se1.bullet, from, Quaternion.identity);
		bullet.rigidbody.velocity = velocity;
		return bullet.gameObject;
	}

	[Fact]
	public void AMiniTankBulletOnThePlayerCostsFiveAndFlashesTheBloodOverlay()
	{
		Play.Start(1);
		Play.Frames(1);
		var shot = Bullet(new Vector3(0, 1.5f, 5), new Vector3(0, 0, -155));
		// The bullet starts 5 units ahead of the player and closes at 155 units per second; the
		// loop waits at most five frames for the hit to land.
		for (int frame = 0; frame < 5 && PlayerProperties.playerHealth == 1000f; frame++) Play.Frames(1);
		Assert.Equal(995f, PlayerProperties.playerHealth);
		Assert.Contains(Host.Drawn, c => c.Content == "aTexture" && c.Rect.width == Scenes.Width && c.Rect.height == Scenes.Height);
		// The overlay goes a hundredth of a second later, with the bullet, though other bullets fly.
		Bullet(new Vector3(0, 1.5f, 30), Vector3.zero);
		Play.Frames(2);
		// Uses == rather than Assert.Null, because Destroy cannot clear this local reference; only
		// the engine's equality reports the object as gone.
		Assert.True(shot == null);
		Assert.False(MIniTanksBulletCollision1.isDrawBloodTexture);
		Assert.DoesNotContain(Host.Drawn, c => c.Content == "aTexture");
	}

	[Fact]
	public void AMiniTankBulletHittingAnythingElseIsOnlyRemovedAndUnhitItGoesAfterASecond()
	{
		Play.Start(1);
		Play.Frames(1);
		var wall = At("Wall");
		// Starts 10 units in front of the wall and flies into it, so the hit is not on the player
		// and health must stay at 1000.
		var shot = Bullet(wall + new Vector3(0, 0, 10), new Vector3(0, 0, -155));
		Play.Frames(5);
		Assert.True(shot == null);
		Assert.Equal(1000f, PlayerProperties.playerHealth);
		Assert.False(MIniTanksBulletCollision1.isDrawBloodTexture);
		var idle = Bullet(new Vector3(0, 50, 0), Vector3.zero);
		// Left untouched 50 units up, the bullet must still exist after 0.9 s and be gone by 1.05
		// s, bracketing a one-second lifetime.
		Play.Seconds(0.9f);
		Assert.True(idle != null);
		Play.Seconds(0.15f);
		Assert.True(idle == null);
	}
}
