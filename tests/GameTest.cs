using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh as the start does, with no saved settings, and plays it with the
/// start's own commands; what the stand-ins print is kept in output.
/// </summary>
public abstract class GameTest {
	protected readonly StringWriter output = new StringWriter();

	protected GameTest() {
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Program.Setup();
	}

	protected static void Run(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	protected static GameManager Game { get { return GameManager.Instance; } }
	protected static string State { get { return Game.stateManager.GetCurrentState().GetType().Name; } }
	protected static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.name == name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	protected static string Label(string name) { return Get<UILabel>(name).text; }

	protected int Printed(string text) { return output.ToString().Split('\n').Count(l => l.Contains(text)); }

	protected static void StartLevel() {
		Run("frames 5", "send Play OnClick", "frames 1", "send Start OnClick", "frames 5");
	}

	protected static void Deliver(int last, int first = 1) {
		for (int i = first; i <= last; i++) Run("send Person" + i + " setState pickup", "frames 300", "send Person" + i + " setState dropdown", "frames 200");
	}
}
