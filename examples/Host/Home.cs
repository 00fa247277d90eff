// Scene 1, "#1SplashScreen": the home screen. The main screen holds the home buttons and, below
// the view, the help panel that "HelpS" slides up; the shop screen waits left of the view until
// "Shop" slides it in. The exit popup and the more-games popup lie in front, hidden until shown.
using UnityEngine;
using static Scenes;

public static class Home
{
	/// <summary>
	/// Every object is made through Scenes.O, so it is also registered by name in Scenes.All. Each
	/// Get call below therefore has to come after the object it names is built: "Sound", "Play" and
	/// "HelpS" come from the button loop, and "More" does too.
	/// </summary>
	public static void Build ()
	{
		MainCamera ();
		// Every SplashScreenCollider on this screen points its MethodCaller at this one object,
		// which carries the NewSplash, the click clip and the loading label.
		var caller = O ("MethodCaller", null, 0, 0, 0).AddComponent<NewSplash> ();
		caller.gameObject.AddComponent<AudioSource> ();
		caller.ClickSound = Clip ("Click");
		caller.progressText = Label ("Loading", null, 0, -5, 0);
		var back = O ("AndroidHardwareBack", null, 0, 0, 0).AddComponent<AndroidHardwareBack> ();
		O ("DefaultSave", null, 0, 0, 0).AddComponent<DefaultSave> ();

		GameObject main = O ("MainScreen", null, 0, 0, 0);
		GameObject buttons = O ("HomeButtons", main, 0, 0, 0);
		buttons.AddComponent<SplashManageCollider> ();
		// The two arrays run in step with names, so index i gives a button's name and its place.
		// "Play" sits alone at (0, -1), and the other four share the row y = -4 from x = -6 to x =
		// 6.
		string[] names = { "Play", "Sound", "HelpS", "Shop", "More" };
		float[] xs = { 0, -6, -3, 3, 6 }, ys = { -1, -4, -4, -4, -4 };
		for (int i = 0; i < names.Length; i++)
			Button (names [i], buttons, xs [i], ys [i]).AddComponent<SplashScreenCollider> ().MethodCaller = caller.gameObject;
		// The music picture is a child of the Sound button, 0.6 nearer the camera at z = -10, so
		// it lies on the button's face.
		caller.MusicBtn = Plate ("Music", Get ("Sound"), 0, 0, -0.6f).gameObject;
		var mat = caller.MusicBtn.AddComponent<MusicMetChange> ();
		mat.MusicOnMat = new Material (Shader.Find ("MusicOn"));
		mat.MusicOffMat = new Material (Shader.Find ("MusicOff"));
		// The help panel is a child of the main screen at y = -12, so it moves with it. Moving the
		// main screen to UpTarget (y = 12) puts the panel at y = 0, in view.
		GameObject help = O ("HelpPanel", main, 0, -12, 0);
		Button ("OK", help, 0, -4).AddComponent<SplashScreenCollider> ().MethodCaller = caller.gameObject;
		// The shop starts at LeftTarget's point (-22, 0, -1), and RightTarget at (0, 0, -1) is the
		// in-view place it slides to. Both share z = -1 so that the slide keeps its depth.
		GameObject shop = O ("ShopScreen", null, -22, 0, -1);
		Button ("BackC", shop, 0, -4).AddComponent<SplashScreenCollider> ().MethodCaller = caller.gameObject;
		var switcher = O ("HelpSwitcher", null, 0, 0, 0).AddComponent<HelpSwitcher> ();
		switcher.Rate = 20;
		switcher.MainScreenToMove = main;
		switcher.DownTarget = O ("DownTarget", null, 0, 0, 0);
		switcher.UpTarget = O ("UpTarget", null, 0, 12, 0);
		switcher.ShopScreenToMove = shop;
		switcher.LeftTearget = O ("LeftTarget", null, -22, 0, -1);
		switcher.RightTarget = O ("RightTarget", null, 0, 0, -1);

		var exit = O ("ExitPopManager", null, 0, 0, 0).AddComponent<ExitPopManager> ();
		exit.StartButton = Get ("Play");
		exit.HelpButton = Get ("HelpS");
		exit.SoundButton = Get ("Sound");
		exit.TranspernetBG = Plate ("ExitBG", null, 0, 0, -2).gameObject;
		// The background is built active and turned off at once, so it starts hidden while its
		// component stays wired.
		exit.TranspernetBG.SetActive (false);
		GameObject popup = O ("ExitPopUp", null, 0, 0, -3, active: false);
		exit.MainPopUp = popup.transform;
		foreach (string n in new[] { "NoToExitPopUp", "YesToExit" })
			O (n, popup, n [0] == 'N' ? -2 : 2, -1, 0, true).AddComponent<ExitPopUpSelecton> ().EPM = exit;
		back.EPM = exit;

		GameObject promo = O ("HomeScreenPromotion", null, 0, 0, 0);
		// Both promotion components get the same More button renderer, and WebserviceDemo also
		// gets its object.
		Renderer more = Get ("More").GetComponent<Renderer> ();
		promo.AddComponent<HomeScreenPromotion> ().MoreButtonRenderer = more;
		var web = promo.AddComponent<WebserviceDemo> ();
		web.moreBtnRenderr = more;
		web.MoreBtn = more.gameObject;

		var moreGames = O ("MoreGames", null, 0, 0, -4).AddComponent<DownloadPopUpAtStart_New> ();
		moreGames.TranspernetBG = Plate ("MoreGamesBG", moreGames.gameObject, 0, 0, 1).gameObject;
		moreGames.TranspernetBG.SetActive (false);
		moreGames.MoreGamePopup = O ("MoreGamePopup", moreGames.gameObject, 0, 0, 0);
		moreGames.GameNameParent = O ("GameNameParent", moreGames.MoreGamePopup, 0, 1, 0).transform;
		moreGames.myGameName = Label ("GameName", moreGames.GameNameParent.gameObject, 0, 0, 0);
		foreach (string n in new[] { "NoToPopUp", "YesToPopUp" })
			O (n, moreGames.MoreGamePopup, n [0] == 'N' ? -2 : 2, -3, 0, true).AddComponent<PopupSelection> ().PopupObject = moreGames;

		// At z = -9 the fader is the nearest object to the camera at z = -10, so it lies in front
		// of every screen.
		GameObject fader = Plate ("Fader", null, 0, 0, -9).gameObject;
		fader.AddComponent<SplashScreenFade> ();
		// Only the two popups are listed for show. Both start hidden, so they are reported only
		// once they are active in the hierarchy.
		Screens.AddRange (new[] { popup, moreGames.MoreGamePopup });
	}
}
