// Drives the example's own scenes through the host API, as a player would, one fresh run per test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
	public static string Label(string style) { return Host.Drawn.First(c => c.Kind == "Label" && c.Style == style).Content.Trim('"'); }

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
}
