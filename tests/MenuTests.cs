/*
 * Plays scene 0, the main menu, through its GUI buttons and the Escape key, then reads the labels,
 * PlayerPrefs, loaded level and host events such as opened URLs, shares and ad calls that result.
 * The styles are named by role in the constants, since Play.Press finds a button by style or
 * texture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 0: levelselection, sharebutton and the ad scripts.
public class MenuTests : GameTest
{
	const string PlayButton = "custom12", MoreGames = "custom14", SoundOn = "custom17", SoundOff = "custom13";
	const string Back = "custom10", StartMission = "custom11", QuitYes = "custom15", QuitNo = "custom16";

	/// <summary>
	/// One frame runs before the press because Press only finds buttons drawn in a frame that has
	/// already run.
	/// </summary>
	static void MissionScreen()
	{
		Play.Start(0);
		Play.Frames(1);
		Play.Press(PlayButton);
	}

	[Fact]
	public void PlayOpensTheMissionScreenAndTypesTheBriefingLetterByLetter()
	{
		MissionScreen();
		Assert.True(levelselection.chkLiveMenu);
		Assert.True(Play.Shows("level1view"));
		Play.Seconds(0.3f);
		var title = Play.Label("custom26");
		// After 0.3 s only part of the title is typed: a proper prefix of "STREET FIGHT" that is
		// longer than one letter.
		Assert.True(title.Length > 1 && title.Length < 12 && "STREET FIGHT".StartsWith(title), title);
		Play.Seconds(4f);
		Assert.Equal("STREET FIGHT", Play.Label("custom26"));
		Assert.Equal(" - 3 Waves\n - 15 Terrorists\n - Limited Ammunition ", Play.Label("custom27"));
	}

	[Fact]
	public void LockedMissionsPreviewWithoutTheStartButton()
	{
		MissionScreen();
		// Locked missions still show their view, but no StartMission button is drawn for them.
		Play.Press("level2selectionlocked");
		Play.Frames(1);
		Assert.True(Play.Shows("level2view"));
		Assert.DoesNotContain(Host.Drawn, c => c.Style == StartMission);
		Play.Press("level3selectionlocked");
		Play.Frames(1);
		Assert.True(Play.Shows("level3view"));
		Assert.DoesNotContain(Host.Drawn, c => c.Style == StartMission);
		Play.Press("level1selection");
		Play.Press(StartMission);
		// Only mission one starts from this state, and StartMission loads scene 1 at once.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AnUnlockedMissionTwoStartsTheSniperLevel()
	{
		MissionScreen();
		PlayerPrefs.SetInt("level2unlock", 1);
		// The unlock pref is read while drawing, so one frame passes before the unlocked button
		// can be pressed.
		Play.Frames(1);
		Play.Press("level2selectionunlocked");
		Play.Press(StartMission);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LeavingTheMissionScreenClearsTheBriefingAndStopsTyping()
	{
		MissionScreen();
		Play.Seconds(0.3f);
		Play.Press(Back);
		var menu = Play.Find("Menu").GetComponent<levelselection>();
		Assert.False(levelselection.chkLiveMenu);
		Play.Seconds(1f);
		// Once Back is pressed, the texts stay empty a second later, which shows the typing
		// stopped and not only that the screen changed.
		Assert.Equal("", menu.textMission1);
		Assert.Equal("", menu.text);

		Play.Press(PlayButton);
		Play.Seconds(0.3f);
		Play.Key(KeyCode.Escape);
		Assert.False(levelselection.chkLiveMenu);
		// On the mission screen Escape goes back like Back does, without opening the quit dialog.
		Assert.False(menu.isQuit);
		Play.Seconds(1f);
		Assert.Equal("", menu.textMission1);
	}

	[Fact]
	public void TheSoundToggleFlipsSoundOnAndClicksSoundOnlyWhileOn()
	{
		Play.Start(0);
		Play.Frames(1);
		Play.Press(SoundOn);
		// The SoundOn style is the button shown while sound is on; pressing it stores "False", and
		// that press, like the next one, makes no click.
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.False(Play.Heard("sound: clickSound"));
		Play.Press(PlayButton);
		Assert.False(Play.Heard("sound: clickSound"));
		Play.Press(Back);
		Play.Frames(1);
		Play.Press(SoundOff);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		// Switching sound back on plays the click for that very press.
		Assert.True(Play.Heard("sound: clickSound"));
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Play.Start(0);
		Play.Frames(1);
		Play.Press(MoreGames);
		Assert.Contains(Host.Events, e => e.StartsWith("open URL: https://play.google.com/store/apps/developer"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhoseButtonsCloseItOrQuit()
	{
		Play.Start(0);
		Play.Frames(1);
		Play.Key(KeyCode.Escape);
		Play.Frames(1);
		Assert.True(Play.Shows("quitDialog"));
		Play.Press(QuitNo);
		Play.Frames(1);
		Assert.False(Play.Shows("quitDialog"));
		Play.Key(KeyCode.Escape);
		Play.Frames(1);
		Play.Press(QuitYes);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void TheShareButtonSharesTheGamesPage()
	{
		Play.Start(0);
		Play.Frames(1);
		Play.Press("custom22");
		Assert.Contains(Host.Events, e => e.StartsWith("share: ") && e.Contains("store/apps/details?id="));
	}

	[Fact]
	public void AdsAreRequestedAtStartAndChartboostOnEachEscapeRelease()
	{
		Play.Start(0);
		// The AdMob request must be the very first host event, made while the scene loads.
		Assert.Equal("ad: AdMob interstitial requested YOUR_ADMOB_INTERSTITIAL_UNIT_ID", Host.Events[0]);
		Play.Frames(3);
		Assert.Single(Host.Events, "ad: AdMob interstitial shown");
		Assert.Contains("ad: Heyzap start YOUR_HEYZAP_PUBLISHER_ID", Host.Events);
		Assert.Contains("ad: Heyzap interstitial", Host.Events);
		Assert.Single(Host.Events, "ad: Chartboost interstitial Default");
		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.Escape);
		// One Chartboost interstitial is shown at start and one more for each Escape key press,
		// making three.
		Assert.Equal(3, Host.Events.Count(e => e == "ad: Chartboost interstitial Default"));
	}
}
