using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// RefereeBehaviour keeps the game in statics, as Unity does across scene loads: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	StringWriter log = new StringWriter();

	// a new game, as when the program starts: scene 0, then the alien level
	public GameTests () {
		Set("level", 1);
		Set("charactersStats", null);
		Set("characters", null);
		RefereeBehaviour.IsLevelOver = false;
		Console.SetOut(log);
		Program.Begin();
		Program.Play("2");
	}

	static void Set (string field, object value) {
		typeof(RefereeBehaviour).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
	}

	[Fact]
	public void StartLoadsTheAlienLevel () {
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Alien1"));
		Assert.Contains("LEVEL: 1", log.ToString());
	}
}
