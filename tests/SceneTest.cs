using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Engine state is static: each test starts from empty prefs and statics, with the output captured.</summary>
public abstract class SceneTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected SceneTest () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		LevelComplete.adCount = 0;
		MoreGameAction.ismoreGameShowing = false;
		Console.SetOut(output);
	}

	public void Dispose () { Console.SetOut(console); }

	/// <summary>Loads the scene over a saved game at that level (not a first launch).</summary>
	protected static void Load (string scene, int level = 0) {
		PlayerPrefs.SetInt("OneTimePrefSet", 1);
		PlayerPrefs.SetInt("Level", level);
		Scenes.Load(scene);
	}

	protected static void Run (float seconds) {
		for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
			Host.Frame();
	}

	protected static void Tap (float x, float y) {
		Host.Tap(new Vector2(x, y));
		Host.Frame();
	}

	protected static void Touch (int finger, TouchPhase phase, float x, float y) {
		Host.Touch(finger, phase, new Vector2(x, y));
		Host.Frame();
	}

	protected static GameObject Named (string name) { return Host.objects.Find(o => o.name == name); }
	protected static T Get<T> (string name) where T : Component { return Named(name).GetComponent<T>(); }
	protected int Count (string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }
}
