// Plays Unity's part for the play area: loads the scene for the level named by the first argument,
// runs frames at 60 per second and reads commands from standard input:
//   tap NAME | key NAME | wait SECONDS | show | quit
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program
{
	static void Main (string[] args)
	{
		Engine.Reset (Engine.DataPath);
		PlaySelectedLevel.LevelToPlay2 = args.Length > 0 ? args [0] : "Level1";
		Engine.Echo = true;
		PlayArea.Register ();
		Engine.LoadScene ("PlayArea");
		var lines = new BlockingCollection<string> ();
		new Thread (() => {
			string l;
			while ((l = Console.ReadLine ()) != null)
				lines.Add (l);
			lines.CompleteAdding ();
		}) { IsBackground = true }.Start ();
		int hold = 0;
		while (true) {
			string line;
			if (hold == 0 && lines.TryTake (out line)) {
				string[] w = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				string arg = w.Length > 1 ? w [1] : "";
				if (w.Length == 0)
					continue;
				if (w [0] == "quit")
					break;
				float seconds;
				KeyCode key;
				if (w [0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					hold = (int)Math.Round (seconds / Engine.FrameTime);
				else if (w [0] == "show")
					Show ();
				else if (w [0] == "key" && Enum.TryParse (arg, true, out key))
					Engine.Key (key);
				else if (w [0] == "tap") {
					GameObject go = GameObject.Find (arg);
					if (go != null)
						Engine.Tap (go);
					else
						Console.WriteLine ("no active object " + arg);
				} else
					Console.WriteLine ("commands: tap NAME, key NAME, wait SECONDS, show, quit");
				continue;
			}
			if (hold == 0 && lines.IsCompleted)
				break;
			Engine.Step ();
			if (hold > 0)
				hold--;
			Thread.Sleep (16);
		}
	}

	static void Show ()
	{
		Console.WriteLine ("-- t=" + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh> ())
			Console.WriteLine ("  " + t.name + ": " + t.text);
		var screens = new[] { PlayArea.PauseScreen, PlayArea.LevelComplete, PlayArea.LevelFailed }.Where (s => s.activeInHierarchy);
		Console.WriteLine ("  screens: " + (screens.Any () ? string.Join (", ", screens.Select (s => s.name)) : "none") + "; lives: " + PlayArea.Lives.Count (l => l.activeSelf));
		foreach (GameObject z in PlayArea.Zombies.Concat (new[] { PlayArea.Civilian }))
			Console.WriteLine ("  " + z.name + (z.activeInHierarchy ? " at " + z.transform.position : " (not in play)"));
	}
}
