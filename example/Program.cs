// The start: plays the host's part (Unity's player) and reads one command a line from standard
// input until quit or end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	const string Usage = "commands: load NAME | wait SECONDS | click X Y | tap X Y | show | quit";

	public static void Main() {
		// A 1280 x 720 screen against GUISizer's 960 x 600 gives a scale of min(1.33, 1.2) = 1.2,
		// leaving 128 spare pixels across that BeginGUI splits by the side a group is pinned to.
		Screen.width = 1280;
		Screen.height = 720;
		Engine.BuildScene = Scenes.Build;
		// The main menu's own script is not among the files; Activate must run before any report.
		GPG.Activate();
		GPG.SignIn();
		// LoadLevel only records the name; this Frame builds the splash scene at its end, so its
		// behaviours are awake but Start only on the next frame.
		Application.LoadLevel("Splash");
		Engine.Frame();
		Console.WriteLine(Usage);
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A word that does not parse becomes NaN, so "click 10 x" gives [10, NaN] and Numbers
			// turns the command down.
			float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
			string command = words.Length == 0 ? "" : words[0];
			// A name with no case in Scenes.Build still clears the old scene and leaves it empty.
			if (command == "load" && words.Length == 2) {
				Application.LoadLevel(words[1]);
				Engine.Frame();
			}
			else if (command == "wait" && Numbers(numbers, 1)) Engine.Run(numbers[0]);
			else if (command == "click" && Numbers(numbers, 2)) Engine.Click(numbers[0], numbers[1]);
			else if (command == "tap" && Numbers(numbers, 2)) Engine.Tap(numbers[0], numbers[1]);
			else if (command == "show") Show();
			else if (command == "quit") Application.Quit();
			else {
				Console.WriteLine(Usage);
				// Skips the status line, so bad input prints only the usage.
				continue;
			}
			Console.WriteLine("[{0} at {1:F1} s]", Application.loadedLevelName, Time.timeSinceLevelLoad);
		}
	}

	/// <summary>
	/// The count must match exactly, so "wait 1 2" is turned down too.
	/// </summary>
	static bool Numbers(float[] numbers, int count) { return numbers.Length == count && !numbers.Any(float.IsNaN); }

	static void Show() {
		foreach (Engine.Drawn d in Engine.Shown)
			Console.WriteLine("{0} \"{1}\" at {2}{3}", d.Kind, d.Text, d.Rect, d.Style == null ? "" : " " + d.Style + " size " + d.Size + " " + d.Color);
		Camera camera = Camera.main;
		foreach (GameObject g in Engine.Objects.Where(g => g.activeSelf)) {
			// Without a main camera the point stays zero, and a z of 0 or less prints the world
			// position instead.
			Vector3 screen = camera ? camera.WorldToScreenPoint(g.transform.position) : Vector3.zero;
			AudioSource sound = g.audio;
			Console.WriteLine("object {0} [{1}] at {2}{3}", g.name, g.tag, screen.z > 0 ? "screen " + screen : "world " + g.transform.position,
				sound != null && sound.isPlaying ? string.Format(CultureInfo.InvariantCulture, ", sound playing for {0:F1} s", sound.time) : "");
		}
	}
}
