// Scene 2, "#2LevelSelection": sixty level buttons on three pages of twenty, side by side in one
// set that LevelSelectionAnimation slides to the page's point; each button's renderer is its lock,
// and its collider is off until LevelManager turns the unlocked ones on.
using System.Linq;
using UnityEngine;
using static Scenes;

public static class LevelSelection
{
	public static void Build ()
	{
		Camera cam = MainCamera ();
		GameObject manager = O ("LevelManager", null, 0, 0, 0);
		manager.AddComponent<AudioSource> ();
		var switcher = manager.AddComponent<LevelSwicher> ();
		var play = manager.AddComponent<PlaySelectedLevel> ();
		var levels = manager.AddComponent<LevelManager> ();
		// The two level-selection components share one camera and one click clip.
		switcher.MainCam = play.Cam = cam;
		switcher.PlaySound = play.PlaySound = Clip ("Click");
		play.progressText = Label ("Loading", null, 0, -5, 0);
		play.FaderObj = Plate ("Fader", null, 0, 0, -9).gameObject;
		play.FaderObj.AddComponent<LevelSelectionFader> ();

		GameObject set = O ("AllLevelSet", null, 0, 0, 0);
		// The pages sit at x = 0, 20 and 40 inside the set.
		switcher.LevelSet = Enumerable.Range (0, 3).Select (p => O ("LevelSet" + (p + 1), set, 20 * p, 0, 0)).ToArray ();
		levels.LevelButtonArray = Enumerable.Range (0, 60).Select (i => {
			// Button i goes on page i / 20, in column i % 5 and row i % 20 / 5. This gives a 5 by
			// 4 grid from x = -6 to 6 and y = 3 to -3. For example, i = 27 lands on page 1, column
			// 2 (x = 0) and row 7 / 5 = 1 (y = 1).
			GameObject b = O ("Level" + (i + 1), switcher.LevelSet [i / 20], -6 + 3 * (i % 5), 3 - 2 * (i % 20 / 5), 0, true);
			// Colliders start off, so no level can be clicked until LevelManager enables it.
			b.GetComponent<Collider> ().enabled = false;
			b.AddComponent<LevelClickAnimation> ().LevelManager = manager;
			Label ("Text", b, 0, 0, -0.6f, (i + 1).ToString ()).color = Color.black;
			return b;
		}).ToArray ();
		var slide = set.AddComponent<LevelSelectionAnimation> ();
		slide.AllLevelLevelSet = set;
		// Point p lies at x = -20p. Moving the set there brings page p, which sits at 20p inside
		// the set, to x = 0. For page 2 that is -40 + 40 = 0.
		slide.Points = Enumerable.Range (0, 3).Select (p => O ("Point" + (p + 1), null, -20 * p, 0, 0)).ToArray ();
		slide.Rate = 40;

		string[] names = { "Next", "Previous", "BackToHome" };
		float[] xs = { 8, -8, -8 }, ys = { -4.5f, -4.5f, 4.5f };
		for (int i = 0; i < 3; i++)
			Button (names [i], null, xs [i], ys [i]).AddComponent<LevelSelectionColliders> ().MethodCaller = manager;
		switcher.NextButton = Get ("Next");
		switcher.PreButton = Get ("Previous");
		// The array is in the names order Next, Previous, BackToHome, with Get used as a method
		// group on each name.
		levels.ClickableItem = names.Select (Get).ToArray ();

		O ("LevelSelectionSound", null, 0, 0, 0).AddComponent<LevelSelectionSound> ();
		O ("LevelScreenPromotion", null, 0, 0, 0).AddComponent<LevelScreenPromotion> ().MoreButtonRenderer = O ("More", null, 8, 4.5f, 0, true).GetComponent<Renderer> ();
		// The BackToHome button's LevelSelectionColliders exists only because the loop above has
		// already added it.
		O ("AndroidHardwareBack", null, 0, 0, 0).AddComponent<AndroidHardwareBack> ().LSC = Get ("BackToHome").GetComponent<LevelSelectionColliders> ();
	}
}
