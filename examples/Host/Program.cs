// Plays Unity's part for the game's build order (Scenes): with no argument it starts at scene 0,
// which goes on to the home screen; with a level name (Level1 to Level60) it starts in the play
// area on that level. It runs frames at 60 per second, until `quit` or the game quits, and reads
// commands from standard input: tap NAME | key NAME | wait SECONDS | show | quit
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Returns 2 on a bad argument list and 0 when the loop ends.
	/// </summary>
	static int Main (string[] args)
	{
		// The pattern takes 1 to 9, 10 to 59 or 60, so "Level05", "Level0" and "Level61" are
		// refused.
		if (args.Length > 1 || (args.Length == 1 && !Regex.IsMatch (args [0], "^Level([1-9]|[1-5][0-9]|60)$"))) {
			Console.Error.WriteLine ("usage: Host [Level1 .. Level60]   (no argument: start at the first scene)");
			return 2;
		}
		// The engine is reset before the scenes are registered, and registering comes before any
		// scene is loaded.
		Engine.Reset (Engine.DataPath);
		Engine.Echo = true;
		Scenes.Register ();
		if (args.Length == 1) {
			// The level name is set before PlayArea loads, so the scene starts on it.
			PlaySelectedLevel.LevelToPlay2 = args [0];
			Engine.LoadScene ("PlayArea");
		} else
			Engine.LoadScene (0);
		var lines = new BlockingCollection<string> ();
		// Standard input is read on a background thread into the queue. The frame loop then never
		// blocks, and the thread does not keep the process alive. End of input marks the queue
		// complete.
		new Thread (() => {
			string l;
			while ((l = Console.ReadLine ()) != null)
				lines.Add (l);
			lines.CompleteAdding ();
		}) { IsBackground = true }.Start ();
		// Hold counts the frames left of a `wait`. No command is taken while it is above zero.
		int hold = 0;
		while (!Engine.QuitCalled) {
			string line;
			// Each handled command ends with `continue` and no Step, so all queued commands run
			// before the next frame.
			if (hold == 0 && lines.TryTake (out line)) {
				string[] w = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				string arg = w.Length > 1 ? w [1] : "";
				if (w.Length == 0)
					continue;
				if (w [0] == "quit")
					break;
				float seconds;
				KeyCode key;
				// The invariant culture makes "1.5" parse the same on every locale. A bad number
				// falls through to the help text.
				if (w [0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					hold = (int)Math.Round (seconds / Engine.FrameTime);
				else if (w [0] == "show")
					Show ();
				else if (w [0] == "key" && Enum.TryParse (arg, true, out key))
					Engine.Key (key);
				else if (w [0] == "tap") {
					// Unity's GameObject.Find finds only active objects, hence the message when
					// the name is missing.
					GameObject go = GameObject.Find (arg);
					if (go != null)
						Engine.Tap (go);
					else
						Console.WriteLine ("no active object " + arg);
				} else
					Console.WriteLine ("commands: tap NAME, key NAME, wait SECONDS, show, quit");
				continue;
			}
			// The run ends only once input is closed and drained and no wait is pending.
			if (hold == 0 && lines.IsCompleted)
				break;
			Engine.Step ();
			if (hold > 0)
				hold--;
			// Sleeping about 16 ms per frame keeps the pace near 60 frames per second.
			Thread.Sleep (16);
		}
		return 0;
	}

	static void Show ()
	{
		Console.WriteLine ("-- " + Application.loadedLevelName + ", t=" + Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " s");
		// Empty texts are skipped, and so are the level buttons' number labels, whose parent
		// carries LevelClickAnimation.
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh> ())
			if (t.text != "" && t.transform.parent?.GetComponent<LevelClickAnimation> () == null)
				Console.WriteLine ("  " + t.name + ": " + t.text.Replace ("\n", "\\n"));
		// Null entries are skipped.
		var screens = Scenes.Screens.Where (s => s != null && s.activeInHierarchy).Select (s => s.name).ToList ();
		GameObject ad;
		foreach (string name in new[] { "PRIDALINBanner", "PRIDALINInterstitial" })
			if (Scenes.All.TryGetValue (name, out ad) && ad != null && ad.GetComponent<Renderer> ().enabled)
				screens.Add (ad.name);
		Console.WriteLine ("  screens: " + (screens.Any () ? string.Join (", ", screens) : "none"));
		// The extra line depends on the scene index: 1 home, 2 level selection, 3 play area.
		if (Application.loadedLevel == 1)
			Console.WriteLine ("  main screen at " + Scenes.Get ("MainScreen").transform.position + ", shop screen at " + Scenes.Get ("ShopScreen").transform.position);
		else if (Application.loadedLevel == 2)
			Console.WriteLine ("  page " + (LevelSwicher.index2 + 1) + "; unlocked: " + string.Join (", ", Enumerable.Range (1, 60).Select (i => Scenes.Get ("Level" + i)).Where (b => !b.GetComponent<Renderer> ().enabled).Select (b => b.name)));
		else if (Application.loadedLevel == 3) {
			// Lives are counted by their own active flag.
			Console.WriteLine ("  lives: " + PlayArea.Lives.Count (l => l.activeSelf));
			foreach (GameObject z in PlayArea.Zombies.Concat (new[] { PlayArea.Civilian }))
				Console.WriteLine ("  " + z.name + (z.activeInHierarchy ? " at " + z.transform.position : " (not in play)"));
		}
	}
}
