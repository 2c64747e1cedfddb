/*
 * Checks start-up, saved prefs and the interstitial timer, then drives StateManager on its own
 * with states that log their entry and exit. GameTest has already run Setup, so prefs written in a
 * test are seen only by what reads them later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest {
	[Fact]
	public void StartUpShowsTheMainMenuAndCountsThePlay() {
		Run("frames 5");
		Assert.Equal("Initial", State);
		Assert.NotNull(GameObject.Find("WindowMainMenu(Clone)"));
		Assert.Null(GameObject.FindGameObjectWithTag("LOADING"));
		Assert.Equal(1, Printed("AdMob requestInterstital"));
		Assert.Equal(1, Printed("AdMob displayInterstital"));
		Assert.Contains("currentPlay=1", File.ReadAllText("PlayerPrefs.txt"));

		// A second setup reads the saved count and makes it 2.
		Program.Setup();
		Run("frames 1");
		Assert.Equal(2, PlayerInfo.currentPlay);
	}

	[Fact]
	public void SavedSettingsAreApplied() {
		PlayerPrefs.SetInt("currentPlay", 4);
		PlayerPrefs.SetInt("soundOn", 0);
		PlayerPrefs.SetInt("currentUnlockedLevel", 2);
		Run("frames 1");
		// The count is 1, not 5, so the 4 was not read for it, unlike the other two prefs.
		Assert.Equal(1, PlayerInfo.currentPlay);
		Assert.Equal(0f, Game.soundVolume);
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.Equal(2, Game.currentLevelIndex);
	}

	[Fact]
	public void AnInterstitialIsRequestedEvery120Seconds() {
		// The second request comes after 7100 frames and by 7300.
		Run("frames 7100");
		Assert.Equal(1, Printed("AdMob requestInterstital"));
		Run("frames 200");
		Assert.Equal(2, Printed("AdMob requestInterstital"));
		Assert.Equal(2, Printed("AdMob displayInterstital"));
	}

	class Recorder : IGameState {
		public static List<string> log = new List<string>();
		readonly string name;
		public Recorder(string name) { this.name = name; }
		public void Initialize(int index) { }
		public void OnEnter() { log.Add("enter " + name); }
		public void OnExit() { log.Add("exit " + name); }
		public void Update() { }
	}

	[Fact]
	public void StateManagerPushesPopsAndSets() {
		var states = new StateManager();
		Recorder a = new Recorder("a"), b = new Recorder("b"), c = new Recorder("c");
		states.PushState(a);
		states.PushState(b);
		Assert.Same(b, states.GetCurrentState());
		states.PopState();
		Assert.Same(a, states.GetCurrentState());
		states.PushState(b);
		states.SetState(c);
		// SetState exits only b before entering c, dropping a with no second exit, so the last pop
		// empties the manager and reading it throws.
		Assert.Equal(new[] { "enter a", "exit a", "enter b", "exit b", "enter a", "exit a", "enter b", "exit b", "enter c" }, Recorder.log);
		states.PopState();
		Assert.Throws<InvalidOperationException>(() => states.GetCurrentState());
	}
}
