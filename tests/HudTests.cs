/*
 * Checks the scene 1 HUD by reading back the rectangles and colours that Host.Drawn recorded for
 * the last frame, after turning the view with Host.Look or adding objects to the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1's player HUD pieces: Radar, MouseLock with mouselockactive, pfire, playerDamagTexture.
public class HudTests : GameTest
{
	[Fact]
	public void TheRadarDrawsItsBackgroundAndBlipsByBearingAndDistanceWithinItsRange()
	{
		Play.Start(1);
		// The objects get the "MainCamera" tag, which is what the radar draws as blips.
		var near = new GameObject("Ally") { tag = "MainCamera" };
		near.transform.position = Street.Player.position + new Vector3(10, 0, 0);
		var far = new GameObject("Far") { tag = "MainCamera" };
		far.transform.position = Street.Player.position + new Vector3(0, 0, 400);
		Play.Frames(1);
		// Bottom left: a 192 px map (15% of 1280) centred at 192 / 2.5 from the left and bottom.
		var background = Play.Drawn("radarBG").Rect;
		Assert.Equal(new[] { 76.8f - 96, 720 - 76.8f - 96, 192, 192 }, new[] { background.x, background.y, background.width, background.height });
		var blips = Host.Drawn.Where(c => c.Content == "blipChasing").Select(c => c.Rect).ToList();
		Assert.Equal(2, blips.Count);
		Assert.Contains(blips, b => System.Math.Abs(b.x - 76.8f) < 0.01f && System.Math.Abs(b.y - 643.2f) < 0.01f);
		// Ally, 10 units to the east, lands 3 px right of the centre, a scale of 0.3 px per unit;
		// Far, 400 units away, draws no blip, so only two are found.
		Assert.Contains(blips, b => System.Math.Abs(b.x - (76.8f + 10 * 0.3f)) < 0.01f && System.Math.Abs(b.y - 643.2f) < 0.01f);
	}

	[Fact]
	public void MouseLookTurnsTheViewAndIsOffWhileAPanelIsOpen()
	{
		Play.Start(1);
		Play.Frames(1);
		Host.Look(6, 0);
		Play.Frames(1);
		// Six units of look give 90°, so each unit turns the view 15°.
		Assert.Equal(90f, Street.Player.eulerAngles.y, 2);
		Host.Look(0, 2);
		Play.Frames(1);
		Assert.Equal(330f, Street.Player.eulerAngles.x, 2);
		// From 330°, ten more units would take the pitch 150° further, to 180°, but it stops at
		// 300° (60° up): the pitch is clamped.
		Host.Look(0, 10);
		Play.Frames(1);
		Assert.Equal(300f, Street.Player.eulerAngles.x, 2);

		Play.Press(Street.Pause);
		Play.Frames(2);
		Assert.False(Street.Player.GetComponent<MouseLock>().enabled);
		Host.Look(6, 0);
		Play.Frames(1);
		// While the pause panel is open MouseLock is disabled, so the same look leaves the yaw at
		// 90°.
		Assert.Equal(90f, Street.Player.eulerAngles.y, 2);
	}

	[Fact]
	public void TheScopeButtonTextureAndTheDamageTintAreDrawn()
	{
		Play.Start(1);
		Play.Frames(1);
		var scope = Play.Drawn("texsniper").Rect;
		Assert.Equal(new[] { 1280 - 144f, 720 * 0.401f, 144, 144 }, new[] { scope.x, scope.y, scope.width, scope.height });
		Assert.DoesNotContain(Host.Drawn, c => c.Kind == "Color" && c.Content == "RGBA(1, 1, 1, 0)");
		// The transparent white tint is absent at first and must be drawn by 6.1 s.
		Play.Seconds(6.1f);
		Assert.Contains(Host.Drawn, c => c.Kind == "Color" && c.Content == "RGBA(1, 1, 1, 0)");
	}
}
