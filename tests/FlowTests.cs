/*
 * Plays the menus and one level with the start's own text commands, then checks windows, game
 * state, time scale, labels, audio and saved prefs. Each test starts from a fresh start-up, so
 * printed-line counts cover that test only. Most tests reach the action phase through StartLevel,
 * set values on GameManager or BikeControl directly, and run a frame so the labels catch up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests : GameTest {
	/// <summary>
	/// The bike body and its four wheels, whose renderers the pre-close window hides and Resume
	/// shows again.
	/// </summary>
	static readonly string[] parts = { "body", "Whl RL", "Whl RR", "Whl FL", "Whl FR" };

	[Fact]
	public void PlayOpensTheLevelSelectionWithItsBanner() {
		Run("frames 5", "send Play OnClick", "frames 1");
		Assert.Null(Find("WindowMainMenu(Clone)"));
		Assert.NotNull(Find("WindowLevelSelection(Clone)"));
		Assert.Equal(1, Printed("Analytics screen Level Selection"));
		Assert.Equal(1, Printed("createBanner SmartBanner LevelSelection"));
		Assert.Equal(0, Printed("destroyBanner"));
	}

	[Fact]
	public void StartLoadsTheFirstLevelThroughTheLoadingScreen() {
		Run("frames 5", "send Play OnClick", "frames 1", "send Start OnClick");
		// No frame runs after the Start click, so Loading is entered on the click itself.
		Assert.Equal("Loading", State);
		Assert.NotNull(GameObject.FindGameObjectWithTag("LOADING"));
		Run("frames 5");
		Assert.Equal("ActionPhase", State);
		Assert.Null(GameObject.FindGameObjectWithTag("LOADING"));
		Assert.Null(Find("WindowLevelSelection(Clone)"));
		Assert.Equal(1, Printed("destroyBanner"));
		Assert.Equal(3, Game.GetCurrentLevel());
		Assert.EndsWith("/300", Label("Timer"));
		Assert.Equal(3, Host.objects.Count(g => g.name.StartsWith("Person")));
	}

	[Fact]
	public void StartGoesBackToTheMenuOnceTheLastLevelIsUnlocked() {
		// With level 3 already unlocked, Start goes back to the main menu and no bike is made.
		PlayerPrefs.SetInt("currentUnlockedLevel", 3);
		StartLevel();
		Assert.Equal("Initial", State);
		Assert.NotNull(Find("WindowMainMenu(Clone)"));
		Assert.NotNull(Find("rotatingTractor"));
		Assert.Null(Find("Bike"));
	}

	[Fact]
	public void TheLabelsShowTimeBoxesAndSpeed() {
		StartLevel();
		Game.SetCurrentTime(250.2f);
		Game.SetCurrentLevel(2);
		Get<BikeControl>("Bike").speed = 59.9f;
		Run("frames 1");
		// Worked: 300 minus 250.2 is 49.8, shown as 49, and a speed of 59.9 shows as 59, so both
		// labels drop the fraction.
		Assert.Equal("Time:49/300", Label("Timer"));
		Assert.Equal("Levels:2/3", Label("LevelCount"));
		Assert.Equal("59 km/h", Label("Speed"));
	}

	[Fact]
	public void RunningOutOfTimeFailsAndRetriesTheLevel() {
		StartLevel();
		Game.SetCurrentTime(0.01f);
		Run("frames 3");
		Assert.Equal("Defeat", State);
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("WindowFailure(Clone)"));
		Assert.Equal(1, Printed("createBanner SmartBanner Lose"));
		Run("send Retry OnClick", "frames 5");
		Assert.Equal("ActionPhase", State);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("WindowFailure(Clone)"));
		Assert.Equal(1, Printed("IAS ResetMainBanners"));
		// Retry replays the same first level instead of moving on.
		Assert.Equal(1, Game.currentLevelIndex);
		Assert.Equal("Time:-1/300", Label("Timer"));
	}

	[Fact]
	public void RateMeFromThePreCloseWindowOpensTheStore() {
		// The first Rate click opens nothing; only the second opens the store page and closes the
		// window.
		Run("frames 5", "key Escape", "send Rate OnClick");
		Assert.Equal(0, Printed("OpenURL"));
		Run("send Rate OnClick", "frames 1");
		Assert.Equal(1, Printed("Analytics event Backpage button click: Rate (Open store)"));
		Assert.Equal(1, Printed("Application.OpenURL market://details?id="));
		Assert.Null(Find("WindowPreClose(Clone)"));
	}

	[Fact]
	public void EscapeOpensOnePreCloseWindowAndResumeUndoesIt() {
		// The second Escape adds no second window and prints no second hideBanner.
		Run("frames 5", "key Escape", "key Escape");
		Assert.Single(Host.objects, g => g.name == "WindowPreClose(Clone)");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Printed("hideBanner True"));
		Assert.All(parts, p => Assert.False(Find(p).renderer.enabled));
		Run("send Resume OnClick", "frames 1");
		Assert.Null(Find("WindowPreClose(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, Printed("hideBanner False"));
		Assert.All(parts, p => Assert.True(Find(p).renderer.enabled));
		Assert.False(Game.isPreCloseOpen());
	}

	[Fact]
	public void TheSoundButtonMutesAndUnmutesAndIsSaved() {
		StartLevel();
		AudioSource bike = Get<AudioSource>("Bike"), siren = Get<AudioSource>("Main Camera");
		Run("send Sound OnClick");
		Assert.True(bike.mute && siren.mute);
		Assert.Equal(0f, Game.soundVolume);
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.False(Find("SoundOn").activeSelf);
		Assert.True(Find("SoundOff").activeSelf);
		// The prefs file is written on the click, with no frame run in between.
		Assert.Contains("soundOn=0", File.ReadAllText("PlayerPrefs.txt"));
		Run("send Sound OnClick");
		Assert.False(bike.mute || siren.mute);
		Assert.Equal(1f, NGUITools.soundVolume);
		Assert.True(Find("SoundOn").activeSelf);
	}

	[Fact]
	public void ALevelStartedWithSoundOffIsMuted() {
		// Although this setting is written after start-up but before any frame, it still mutes the
		// level.
		PlayerPrefs.SetInt("soundOn", 0);
		StartLevel();
		Assert.True(Get<AudioSource>("Bike").mute && Get<AudioSource>("Main Camera").mute);
		Assert.True(Find("SoundOff").activeSelf);
	}
}
