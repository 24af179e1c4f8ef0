// Drives the example's own scenes through the host API, as a player would, one fresh run per test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test fails when a script threw in its run, as the engine would only have logged it.
public abstract class GameTest : IDisposable
{
	public void Dispose() { Assert.Empty(Host.Errors); }
}

public static class Play
{
	// The scripts' statics as a new process has them; Unity keeps them across scene loads only.
	static readonly List<(FieldInfo field, object value)> initial = typeof(PlayerFire).Assembly.GetTypes()
		.Concat(typeof(Chartboost.CBBinding).Assembly.GetTypes().Where(t => t.Namespace != "UnityEngine"))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsGenericType)
		.Select(f => (f, f.GetValue(null))).ToList();

	public static void Start(int scene, Action<GameObject> setup = null)
	{
		foreach (var (field, value) in initial) field.SetValue(null, value);
		File.Delete("playerprefs.txt");
		Host.Reset();
		Host.Out = null;
		Host.Log = TextWriter.Null;
		Scenes.Register();
		Host.Load(scene);
	}

	public static void Frames(int count) { Host.Frames(count); }
	public static void Seconds(float seconds) { Host.Frames((int)Math.Ceiling(seconds / Host.FrameSeconds)); }
	public static bool Shows(string content) { return Host.Drawn.Any(c => c.Content == content); }
	public static GuiCall Drawn(string content) { return Host.Drawn.First(c => c.Content == content || c.Style == content); }
	public static string Label(string style) { return Labels(style)[0]; }
	public static string[] Labels(string style) { return Host.Drawn.Where(c => c.Kind == "Label" && c.Style == style).Select(c => c.Content.Trim('"')).ToArray(); }

	// Clicks the centre of the button drawn last frame with this style or texture, for one frame.
	public static void Press(string button)
	{
		var b = Host.Drawn.First(c => c.Kind == "Button" && (c.Style == button || c.Content == button));
		Host.Click(b.Rect.x + b.Rect.width / 2, b.Rect.y + b.Rect.height / 2);
		Host.Frames(1);
	}

	public static void Key(KeyCode key) { Host.Key(key); Host.Frames(1); }
	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static bool Heard(string line) { return Host.Events.Contains(line); }

	// How many objects of this name stand after each of the next frames, added up: a flash that
	// lasts one frame counts once.
	public static int Spawned(string name, int frames)
	{
		int count = 0;
		for (int frame = 0; frame < frames; frame++)
		{
			Host.Frames(1);
			count += Host.Objects().Count(g => g.name == name);
		}
		return count;
	}
}

// The street level's player: aiming with the mouse look and firing with a touch on the fire button.
public static class Street
{
	public const string Pause = "custom6", Resume = "custom3", Restart = "custom23", PauseMenu = "custom2";
	public const string Pistol = "custom20", Rocket = "custom21", MachineGun = "custom19";

	public static Transform Player { get { return Play.Find("Player").transform; } }
	public static PlayerFire Fire { get { return Play.Find("Player").GetComponent<PlayerFire>(); } }

	// Turns the view, through MouseLock, towards a point for the next frame.
	public static void AimAt(Vector3 point)
	{
		var d = point - Player.position;
		float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
		float up = Mathf.Atan2(d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
		var e = Player.eulerAngles;
		float turn = ((yaw - e.y) % 360 + 540) % 360 - 180, pitch = up + (e.x > 180 ? e.x - 360 : e.x);
		float sensitivity = Player.GetComponent<MouseLock>().sensitivityX;
		Host.Look(turn / sensitivity, pitch / sensitivity);
	}

	// One frame with a finger on the fire button.
	public static void Shoot()
	{
		Host.Touch(Scenes.Width - Scenes.Height * 0.13f, Scenes.Height * 0.79f);
		Host.Frames(1);
	}

	public static void ShootAt(string target)
	{
		AimAt(Play.Find(target).transform.position);
		Shoot();
	}

	// Fires at the nearest living enemy each frame until the condition holds or time runs out.
	public static void FightUntil(Func<bool> done, float seconds = 120f)
	{
		for (int frame = 0; frame < seconds / Host.FrameSeconds && !done(); frame++)
		{
			var target = Host.Objects().Where(g => g.tag.StartsWith("level1") && g.animation != null && !g.animation.IsPlaying("Daying_on_belt"))
				.OrderBy(g => Vector3.Distance(g.transform.position, Player.position)).FirstOrDefault();
			if (target != null) AimAt(target.transform.position);
			Shoot();
		}
	}
}

// The sniper level: the player aims with the mouse look and presses sinperkit's fire button, then
// waits for the bullet to land.
public static class Sniper
{
	public const string Pause = "custom6", Resume = "custom3", Restart = "custom23", Menu = "custom2", Fire = "custom9";

	public static void ShootAt(string target, int hits = 1)
	{
		for (int i = 0; i < hits; i++)
		{
			Street.AimAt(Play.Find(target).transform.position);
			Play.Press(Fire);
			for (int frame = 0; frame < 30 && Host.Objects().Any(g => g.name == "SniperBullet(Clone)"); frame++) Host.Frames(1);
		}
	}
}
