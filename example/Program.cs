// The start: does the engine's part and no more. Registers the levels, loads the first and plays from commands on
// standard input (wait SECONDS, click X Y, touch X Y [SECONDS], level NAME, pref NAME VALUE, look DX DY), printing a
// status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Objects whose names are listed under showing when GameObject.Find returns one for them.
	/// </summary>
	static readonly string[] Layers = { "HUD", "PauseOrGameOverLayer", "LevelCompleteLayer", "Objective" };

	public static void Main() {
		Levels.Register();
		Engine.Load("Loading");
		Status();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// Parses word i with the invariant culture; a missing or malformed argument throws and
			// ends the program.
			Func<int, float> num = i => float.Parse(w[i], CultureInfo.InvariantCulture);
			switch (w[0]) {
				case "wait":
					// Runs in slices of at most one second and prints the status between slices:
					// wait 2.5 runs 1, 1 and 0.5, with a status line after the first two and again
					// below.
					for (float left = num(1); left > 0; left -= 1) { Engine.Run(Math.Min(1, left)); if (left > 1) Status(); }
					break;
				case "click":
					Engine.mousePosition = new Vector3(num(1), num(2), 0);
					// A press on one step and a release on the next give scripts both a down frame
					// and an up frame.
					Engine.mouseHeld[0] = true; Engine.Step();
					Engine.mouseHeld[0] = false; Engine.Step();
					break;
				case "touch":
					// Sixty steps per second, at least one: touch X Y 0.5 gives 30, so 31 steps of
					// Began, 29 Stationary and Ended.
					int frames = Math.Max(1, (int)Math.Round((w.Length > 3 ? num(3) : 0) * 60));
					for (int f = 0; f <= frames; f++) {
						Engine.touches.Add(new Touch { position = new Vector2(num(1), num(2)), phase = f == 0 ? TouchPhase.Began : f == frames ? TouchPhase.Ended : TouchPhase.Stationary });
						Engine.Step();
					}
					break;
				case "level":
					Engine.Load(w[1]);
					break;
				case "pref":
					PlayerPrefs.SetInt(w[1], int.Parse(w[2], CultureInfo.InvariantCulture));
					break;
				case "look":
					Engine.axes["Mouse X"] = num(1);
					Engine.axes["Mouse Y"] = num(2);
					Engine.Step();
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					// Skips the status line for unrecognised commands.
					continue;
			}
			Status();
		}
	}

	static void Status() {
		string showing = string.Join(",", Layers.Where(n => GameObject.Find(n)));
		GameObject loading = GameObject.Find("LoadingBlocks");
		// Reports the x scale of the first three children of LoadingBlocks, which must have at
		// least three.
		string blocks = loading ? " blocks=" + string.Join(",", Enumerable.Range(0, 3).Select(i => loading.transform.GetChild(i).localScale.x.ToString("0.00", CultureInfo.InvariantCulture))) : "";
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "t={0:0.00} level={1} health={2} wave={3:0.0} showing=[{4}]{5}",
			Time.unscaledTime, Application.loadedLevelName, Constants.playerHealth, Constants.TimeForWave, showing, blocks));
	}
}
