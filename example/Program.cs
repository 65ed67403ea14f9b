// The start: does the host's part. Builds the scene named on the command line, then reads one command a
// line from standard input (tap, touch, wait, move, show) and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {
	static int Main (string[] args) {
		// Invariant culture makes the float text from Vector and Rect ToString, and from Console,
		// use a dot as the decimal mark on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The && binds tighter than ||, so this rejects an empty argument list or a first argument
		// other than Menu or InGame, and exits with code 2.
		if (args.Length == 0 || args[0] != "Menu" && args[0] != "InGame") {
			Console.Error.WriteLine("usage: dotnet run --project example -- Menu|InGame [KEY=VALUE ...] < commands");
			return 2;
		}
		foreach (string pref in args.Skip(1)) {
			// Splitting into at most two parts keeps any further '=' inside the value.
			string[] kv = pref.Split('=', 2);
			// A whole number such as Level=10 is saved with SetInt, and anything else such as
			// ComeFrom=LC with SetString, so GetInt and GetString find the type they test for.
			if (int.TryParse(kv[1], out int number))
				PlayerPrefs.SetInt(kv[0], number);
			else
				PlayerPrefs.SetString(kv[0], kv[1]);
		}
		// The prefs are in place before this, and each script's Start only runs in the first
		// Frame.
		Scenes.Load(args[0]);
		Console.WriteLine("Scene " + args[0]);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Runs of spaces give no empty words, so a blank line has zero words and is skipped.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if (w.Length == 0)
					continue;
				else if (w[0] == "tap" && w.Length == 3) {
					// The mouse is down for just this one frame, because Host.Frame clears
					// mouseDown when the frame ends.
					Host.Tap(new Vector2(Number(w[1]), Number(w[2])));
					if (!Frame())
						return 0;
				} else if (w[0] == "touch" && w.Length == 5) {
					// The phase must spell a TouchPhase name such as Began; any other text makes
					// Enum.Parse throw ArgumentException.
					Host.Touch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2]), new Vector2(Number(w[3]), Number(w[4])));
					if (!Frame())
						return 0;
				} else if (w[0] == "wait" && w.Length == 2) {
					// Seconds become frames at 60 per second: "wait 1.2" runs 72 frames, and "wait
					// 0" runs none.
					for (int frames = (int)Math.Round(Number(w[1]) * 60); frames > 0; frames--)
						if (!Frame())
							return 0;
				} else if (w[0] == "move" && w.Length >= 5)
					Named(w[1..^3]).transform.position = new Vector3(Number(w[^3]), Number(w[^2]), Number(w[^1]));
				else if (w[0] == "show" && w.Length >= 2)
					Show(Named(w[1..]));
				else
					throw new FormatException("unknown command");
			} catch (Exception e) when (e is FormatException || e is ArgumentException) {
				// Bad numbers, unknown commands, unknown object names and bad phases are reported,
				// and reading goes on with the next line.
				Console.WriteLine("cannot read \"" + line + "\": " + e.Message);
			}
		}
		return 0;
	}

	static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The object, active or not, whose name the words spell (a name may hold spaces).</summary>
	static GameObject Named (string[] words) { return Host.objects.Find(o => o.name == string.Join(" ", words)) ?? throw new ArgumentException("no object of that name"); }

	/// <summary>One frame; then a LoadLevel builds its scene. False when the level has no scene here.</summary>
	static bool Frame () {
		// If the frame asked for a level, this builds it here. Scenes.Load calls Host.Clear, which
		// resets levelToLoad, so the same level is not rebuilt on the next frame.
		Host.Frame();
		string level = Host.levelToLoad;
		if (level == null)
			return true;
		if (Scenes.Load(level)) {
			Console.WriteLine("Scene " + level);
			return true;
		}
		// A level without a scene, such as Loading, stops the run with exit code 0.
		Console.WriteLine("Scene " + level + " is not in this project (saved TruckNo " + PlayerPrefs.GetInt("TruckNo") + "): the end.");
		return false;
	}

	/// <summary>
	/// A null reference prints as "null". Arrays print item by item, so the menu's trucks show as
	/// "[null, Truck1, …]" because slot 0 is never filled.
	/// </summary>
	static string Text (object value) {
		if (value is UnityEngine.Object o)
			return o ? o.name : "null";
		if (value is Array list)
			return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : value.ToString();
	}

	/// <summary>
	/// Each component other than Transform lists its public instance fields. For a GUITexture the
	/// list is replaced by its texture, alpha and screen rect.
	/// </summary>
	static void Show (GameObject o) {
		Transform t = o.transform;
		Console.WriteLine(o.name + (o.activeInHierarchy ? " active" : " inactive") + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
		foreach (Component c in o.GetComponents<Component>()) {
			string fields = string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " " + Text(f.GetValue(c))));
			if (c is GUITexture gui)
				fields = "texture " + Text(gui.texture) + ", alpha " + gui.color.a + ", screen rect " + gui.GetScreenRect();
			if (!(c is Transform))
				Console.WriteLine("  " + c.GetType().Name + ": " + fields);
		}
		// Host.drawn is emptied every frame, so this shows only what the last frame's OnGUI drew.
		foreach (var d in Host.drawn.Where(d => d.owner == o))
			Console.WriteLine("  drew " + Text(d.texture) + " at " + d.rect + " turned " + d.angle + " degrees");
	}
}
