/*
 * Drives scene 1 through the Play and Street helpers and checks the street level's start-up,
 * weapon switching, hit scoring and effects, ammo counters and machine-gun zoom. Each test starts
 * the scene, sets up preferences or aim, advances frames or seconds, and then reads static fields
 * on PlayerFire and PlayerProperties, PlayerPrefs keys and drawn HUD labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1: PlayerFire with PlayerProperties and its guns, the HUD, waves and panels.
public class StreetLevelTests : GameTest
{
	/// <summary>
	/// Reads the run's score from the "scr" PlayerPrefs key, which the level rewrites as enemies
	/// are hit.
	/// </summary>
	static int Score { get { return PlayerPrefs.GetInt("scr"); } }

	[Fact]
	public void StartResetsTheRunAndShowsTheSavedGun()
	{
		Play.Start(1);
		// These values are planted after the scene loads but before its first frame, so the
		// assertions below pass only if the level's start code resets every one of them.
		PlayerFire.level1SE1health = 0;
		PlayerFire.currentwave = 3;
		PlayerFire.chkwave2 = true;
		Time.timeScale = 0;
		PlayerPrefs.SetInt("scr", 700);
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerPrefs.SetInt("SelectedGun", 1);
		Play.Frames(1);
		Assert.Equal(3, PlayerFire.level1SE1health);
		Assert.Equal(1, PlayerFire.currentwave);
		Assert.False(PlayerFire.chkwave2);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Score);
		// The volume is 0 because SoundOn was saved as "False".
		Assert.Equal(0f, AudioListener.volume);
		// PlayerProperties starts after PlayerFire, the order they were added in.
		Assert.Equal(1000f, PlayerProperties.playerHealth);
		Assert.True(Play.Find("GunTT").activeSelf);
		Assert.Null(Play.Find("GunMachine"));
	}

	[Fact]
	public void WeaponButtonsShowTheChosenGunAndThePistolChoiceIsSaved()
	{
		Play.Start(1);
		PlayerPrefs.SetInt("SelectedGun", 2);
		Play.Frames(1);
		Play.Press(Street.MachineGun);
		// Filters the three gun names down to those Find returns, so the comparison proves exactly
		// one gun is present.
		Assert.Equal(new[] { "GunMachine" }, new[] { "GunTT", "GunMachine", "RL" }.Where(n => Play.Find(n) != null));
		Play.Press(Street.Rocket);
		Assert.Equal(new[] { "RL" }, new[] { "GunTT", "GunMachine", "RL" }.Where(n => Play.Find(n) != null));
		// Choosing the rocket leaves the saved choice at the 2 set above.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun"));
		Play.Press(Street.Pistol);
		Assert.NotNull(Play.Find("GunTT"));
		Host.Reset();
		// Host.Reset shows the pistol's 1 was written to PlayerPrefs and not just held in memory.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedGun"));
	}

	[Fact]
	public void ThreePistolHitsKillAnEnemyWhichIsRemovedAfterItsDeath()
	{
		Play.Start(1);
		Play.Frames(1);
		Street.ShootAt("SE1");
		Assert.Equal(2, PlayerFire.level1SE1health);
		Assert.Equal(100, Score);
		Assert.NotNull(Play.Find("bloodEffect(Clone)"));
		// A second shot at once changes nothing; after 0.25 s shots count again, and three hits at
		// 100 each make 300.
		Street.ShootAt("SE1");
		Assert.Equal(2, PlayerFire.level1SE1health);
		Play.Seconds(0.25f);
		Street.ShootAt("SE1");
		Play.Seconds(0.25f);
		Street.ShootAt("SE1");
		Assert.Equal(0, PlayerFire.level1SE1health);
		Assert.Equal(300, Score);
		var body = Play.Find("SE1");
		Assert.True(body.animation.IsPlaying("Daying_on_belt"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.rigidbody.constraints);
		// The blood effect is gone by 3.4 s, while the body lasts until between 3.4 s and 3.6 s.
		Play.Seconds(3.4f);
		Assert.Null(Play.Find("bloodEffect(Clone)"));
		Assert.NotNull(Play.Find("SE1"));
		Play.Seconds(0.2f);
		Assert.Null(Play.Find("SE1"));
	}

	[Fact]
	public void ARocketKillsAtOnceForThreeHundred()
	{
		Play.Start(1);
		Play.Frames(1);
		Play.Press(Street.Rocket);
		Street.ShootAt("SE2");
		Assert.Equal(0, PlayerFire.level1SE2health);
		Assert.Equal(300, Score);
		// The rocket's counter is the second label drawn under the "custom4" style.
		Assert.Equal("6 / 18", Play.Labels("custom4")[1]);
	}

	[Fact]
	public void MetalAndConcreteHitsSpawnTheirEffectsAndAShotAtNothingChangesNoCounter()
	{
		Play.Start(1);
		Play.Frames(1);
		Street.ShootAt("LampPost");
		Assert.NotNull(Play.Find("metalEffect(Clone)"));
		Play.Seconds(0.25f);
		Street.ShootAt("Wall");
		Assert.NotNull(Play.Find("concreteEffect(Clone)"));
		Play.Seconds(0.25f);
		// A point 10 up and 1 back from the player hits nothing, so after three pistol shots only
		// the counter drops, from 8 to 5.
		Street.AimAt(Street.Player.position + new Vector3(0, 10, -1));
		Street.Shoot();
		Assert.Equal(0, Score);
		Assert.Equal("5 / 48", Play.Label("custom4"));
		Assert.Equal(new[] { 3, 3, 3 }, new[] { PlayerFire.level1SE1health, PlayerFire.level1SE2health, PlayerFire.level1SE3health });
	}

	[Fact]
	public void AnEmptyMagazineReloadsFromReserve()
	{
		Play.Start(1);
		Play.Frames(1);
		Street.AimAt(Street.Player.position + Vector3.up);
		// Eight shots empty the pistol; the next refill takes 8 from the 48 in reserve, leaving "8
		// / 40".
		for (int shot = 0; shot < 8; shot++)
		{
			Street.Shoot();
			Play.Seconds(0.25f);
		}
		Assert.Equal("8 / 40", Play.Label("custom4"));
		Assert.True(Play.Find("GunTT").animation.IsPlaying("Take 001"));
	}

	[Fact]
	public void TheMachineGunZoomsToAFieldOfTwentyButNotBeforeTheReloadTime()
	{
		Play.Start(1);
		Play.Frames(1);
		Play.Press(Street.MachineGun);
		Play.Frames(1);
		Play.Press("texSnipper");
		Play.Frames(1);
		Assert.Equal(20f, Street.Player.GetComponent<Camera>().fieldOfView);
		Assert.True(Play.Shows("snipper"));
		Play.Press("texSnipper");
		Play.Frames(1);
		Assert.Equal(40f, Street.Player.GetComponent<Camera>().fieldOfView);

		Street.AimAt(Street.Player.position + Vector3.up);
		// Shoots until countReload leaves 90, with a cap of 400 frames.
		for (int frame = 0; frame < 400 && Street.Fire.countReload == 90; frame++) Street.Shoot();
		Play.Frames(1);
		Assert.Equal("30 / 60", Play.Labels("custom4")[2]);
		// Right after that reload, zoom stays off; after 4 more seconds the same button turns it
		// on.
		Play.Press("texSnipper");
		Assert.False(PlayerFire.isSnipper);
		Play.Seconds(4f);
		Play.Press("texSnipper");
		Assert.True(PlayerFire.isSnipper);
	}
}
