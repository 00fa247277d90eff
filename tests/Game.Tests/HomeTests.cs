/*
 * Drives the game's start and home screens through the simulated Engine and checks what each
 * screen shows, plays, saves and opens. Each test begins from the state the constructor sets:
 * sound on, every help slide flag off, the more-games popup marked as shown, ads not initialised,
 * an empty back-key status and the start alert not yet shown, with the scenes registered afresh.
 * Start runs from scene 0 through the splash to the home screen. Home loads scene 1 directly and
 * waits for its buttons. MoreGames answers the game's web request with a one-shot local HTTP
 * responder reached through the HTTP_PROXY variable, and Dispose puts that variable back.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PRIDALIN;
using PRIDALIN.Ads;
using PRIDALIN.Promotion;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The start (job 0) and the home screen (jobs 1-9) on the scenes that examples/Host builds.
	public class HomeTests : World
	{
		/// <summary>
		/// The proxy setting as it was when the test object was built, kept so Dispose can restore
		/// it after MoreGames has pointed it elsewhere.
		/// </summary>
		readonly string proxy = Environment.GetEnvironmentVariable ("HTTP_PROXY");
		/// <summary>
		/// Written by the responder's pool thread once a request has arrived and polled by the test
		/// thread in Until; volatile so the test thread sees the write without further
		/// synchronisation.
		/// </summary>
		static volatile bool answered;

		public HomeTests ()
		{
			NewSplash.IsSoundOn = true;
			HelpSwitcher.MoveUp = HelpSwitcher.MoveDown = HelpSwitcher.MoveLeft = HelpSwitcher.MoveRight = false;
			// MoreGames clears this flag before it loads the home screen; every other test starts
			// with it set.
			DownloadPopUpAtStart_New.shown = true;
			InitTheAds.IsInitCompleted = false;
			AndroidHardwareBack.CurrentGameStatus = "";
			// Tests that need the start alert out of the way call AlertShown (true) after this
			// reset.
			AlertShown (false);
			Scenes.Register ();
		}

		public override void Dispose ()
		{
			// Runs before the base teardown; if the variable was unset at construction, proxy is
			// null and SetEnvironmentVariable removes it again.
			Environment.SetEnvironmentVariable ("HTTP_PROXY", proxy);
			base.Dispose ();
		}

		/// <summary>
		/// Lookups by object name used throughout; On reads activeSelf, so an object under an
		/// inactive parent can still count as on.
		/// </summary>
		static GameObject G (string n) => Scenes.Get (n);
		static bool On (string n) => G (n).activeSelf;
		/// <summary>
		/// The sound buttons show their state through the material, so tests compare its name,
		/// MusicOn or MusicOff.
		/// </summary>
		static string Mat (string n) => G (n).GetComponent<Renderer> ().sharedMaterial.name;
		static PRIDALINStartAlert Alert => PRIDALINStartAlert.Instance;

		// The start alert shows once a run; the flag outlives a world reset, as statics do.
		static void AlertShown (bool shown)
		{
			// The target is null because the field is static; GetField needs the NonPublic and
			// Static flags to find it, and a null result would make SetValue throw.
			typeof(PRIDALINPromotion).GetField ("m_IsAlertShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, shown);
		}

		// The run from scene 0 until the splash has loaded the home screen and its scripts have started.
		static void Start ()
		{
			Engine.LoadScene (0);
			// Polls until the loaded level index is 1, then Step gives the new scene its first
			// frame.
			Until (() => Application.loadedLevel == 1);
			Engine.Step ();
		}

		// The home screen on its own, once its buttons take taps (1.41 s).
		static void Home ()
		{
			Engine.LoadScene (1);
			// 1.5 s leaves a margin of 0.09 s over the 1.41 s after which the buttons take taps.
			Engine.Run (1.5f);
		}

		[Fact]
		public void Job0_Start_AlertHomePlayLevelZombiePauseHome ()
		{
			Start ();
			Assert.True (Alert.gameObject.activeSelf);
			// The 1.6 s let the alert finish sliding in, because taps on it are ignored until
			// then.
			Engine.Run (1.6f);
			Engine.Tap (G ("PRIDALINStartAlert_No_Btn"));
			Engine.Run (1.1f);
			Assert.False (Alert.gameObject.activeSelf);
			Engine.Tap (G ("Play"));
			Engine.Run (0.3f);
			Assert.Equal ("#2LevelSelection", Application.loadedLevelName);
			Engine.Tap (G ("PRIDALINInterstitial"));
			// Checked straight after the tap on the interstitial, with no frames run in between.
			Assert.True (G ("PRIDALINBanner").GetComponent<Renderer> ().enabled);
			Engine.Run (1.5f);
			Engine.Tap (G ("Level1"));
			Engine.Run (1.2f);
			Assert.Equal ("PlayArea", Application.loadedLevelName);
			Engine.Run (3);
			// A single tap on the first zombie counts a kill at once, before any frame runs.
			Engine.Tap (PlayArea.Zombies [0]);
			Assert.Equal (1, PlayArea.Center.killedCouner);
			Engine.Tap (G ("Pause"));
			Assert.True (PlayArea.PauseScreen.activeSelf);
			Engine.Tap (G ("HomeP"));
			Engine.Run (0.3f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
			Assert.True (On ("More"));
		}

		[Fact]
		public void Job1_Sound_HomeTurnsOff_ScenesApplyIt_PauseTurnsOn ()
		{
			Home ();
			Engine.Tap (G ("Sound"));
			Engine.Run (0.1f);
			Assert.False (NewSplash.IsSoundOn);
			Assert.Equal (0f, AudioListener.volume);
			Assert.Equal ("MusicOff", Mat ("Music"));
			// Exactly one clip was played, for the tap.
			Assert.Single (Engine.ClipsPlayed);
			// Volume is forced back to 1 before each load, so the next assertion shows that the
			// loaded scene reapplies the off setting by itself.
			AudioListener.volume = 1;
			Engine.LoadScene (2);
			Engine.Step ();
			Assert.Equal (0f, AudioListener.volume);
			AudioListener.volume = 1;
			// The play area reads which level to play from this static, so it is set before scene
			// 3 loads.
			PlaySelectedLevel.LevelToPlay2 = "Level1";
			Engine.LoadScene (3);
			Engine.Run (3);
			Assert.Equal (0f, AudioListener.volume);
			Engine.Tap (G ("Pause"));
			// On the pause screen, the button named Sound carries the state rather than Music.
			Assert.Equal ("MusicOff", Mat ("Sound"));
			Engine.Tap (G ("Sound"));
			Engine.Run (0.1f);
			Assert.True (NewSplash.IsSoundOn);
			Assert.Equal (1f, AudioListener.volume);
			Assert.Equal ("MusicOn", Mat ("Sound"));
		}

		[Fact]
		public void SoundFlag_OffAtStart_HomeTurnsOn ()
		{
			// Set before Home so the home screen starts with sound off and shows it.
			NewSplash.IsSoundOn = false;
			Home ();
			Assert.Equal (0f, AudioListener.volume);
			Assert.Equal ("MusicOff", Mat ("Music"));
			Engine.Tap (G ("Sound"));
			Engine.Run (0.1f);
			Assert.True (NewSplash.IsSoundOn);
			Assert.Equal (1f, AudioListener.volume);
			Assert.Equal ("MusicOn", Mat ("Music"));
		}

		[Fact]
		public void Job2_HelpAndShop_SlideAtRateAndStopOnTargets ()
		{
			Home ();
			Transform main = G ("MainScreen").transform, shop = G ("ShopScreen").transform;
			Engine.Tap (G ("HelpS"));
			Engine.Run (0.3f);
			// After 0.3 s the main screen is between 5 and 6.4 on its way to 12, so it moves at a
			// rate rather than jumping.
			Assert.InRange (main.localPosition.y, 5f, 6.4f);
			Engine.Run (0.4f);
			// After 0.7 s in all, it rests exactly on 12 and the slide flag is cleared.
			Assert.Equal (12f, main.localPosition.y);
			Assert.False (HelpSwitcher.MoveUp);
			Engine.Tap (G ("OK"));
			Engine.Run (0.7f);
			Assert.Equal (0f, main.localPosition.y);
			Assert.False (HelpSwitcher.MoveDown);
			Engine.Tap (G ("Shop"));
			Engine.Run (1.2f);
			Assert.Equal (0f, shop.localPosition.x);
			Assert.False (HelpSwitcher.MoveRight);
			Engine.Tap (G ("BackC"));
			Engine.Run (1.2f);
			// -22 is where the shop screen rests, off to the left.
			Assert.Equal (-22f, shop.localPosition.x);
			Assert.False (HelpSwitcher.MoveLeft);
			// Four taps in this test, two clips played.
			Assert.Equal (2, Engine.ClipsPlayed.Count);
		}

		[Fact]
		public void Job3_Play_ClickEffectsThenInterstitialAndLevelSelection ()
		{
			// Marks the start alert as already shown, so Start reaches the home screen without it.
			AlertShown (true);
			Start ();
			GameObject play = G ("Play");
			Collider col = play.GetComponent<Collider> (), more = G ("More").GetComponent<Collider> ();
			Engine.Run (1.3f);
			// The Play collider turns on between 1.3 s and 1.45 s, which brackets the 1.41 s
			// delay.
			Assert.False (col.enabled);
			Engine.Run (0.15f);
			Assert.True (col.enabled);
			Engine.PointerDown (play);
			Material mat = play.GetComponent<Renderer> ().sharedMaterial;
			// Pressing whitens the material and scales the button to 1.07; releasing dims red to
			// 0.5, restores scale 1 and turns the collider off.
			Assert.Equal (Color.white, mat.color);
			Assert.Equal (1.07f, play.transform.localScale.x, 4);
			Engine.PointerUp ();
			Assert.Equal (0.5f, mat.color.r);
			Assert.Equal (1f, play.transform.localScale.x);
			Assert.False (col.enabled);
			Assert.False (PRIDALINExitPopupInteraction.IsHomeView);
			Assert.Single (Engine.ClipsPlayed);
			// 0.15 s after release, the home scene is still loaded. By 0.25 s, level selection
			// (scene 2) has loaded with the interstitial showing and the More collider off.
			Engine.Run (0.15f);
			Assert.Equal (1, Application.loadedLevel);
			Engine.Run (0.1f);
			Assert.Equal (2, Application.loadedLevel);
			Assert.True (G ("PRIDALINInterstitial").GetComponent<Renderer> ().enabled);
			Assert.False (more.enabled);
		}

		[Fact]
		public void Job4_LoadNextLevel_LoadsScene1AndShowsPercent ()
		{
			Engine.LoadScene (0);
			TextMesh text = G ("Loading").GetComponent<TextMesh> ();
			// Waits for the first progress text, which reads 31%.
			Until (() => text.text != "");
			Assert.Equal ("Loading: 31%", text.text);
			// Two steps of two frames each: by then scene 1 has loaded and the text shows 90%.
			Engine.Frames (2);
			Engine.Frames (2);
			Assert.Equal (1, Application.loadedLevel);
			Assert.Equal ("Loading: 90%", text.text);
			SplashScreenScript s = null;
			// A scene built from scratch that holds only a splash script and its text, so
			// LoadNextLevel can be called directly.
			Scene (() => {
				s = Add<SplashScreenScript> ("Splash");
				s.progressText = Add<TextMesh> ("Text");
			});
			s.LoadNextLevel (0);
			Engine.Frames (4);
			Assert.Equal ("Loading: 90%", s.progressText.text);
			// The splash object was destroyed by the load it started; a destroyed Unity object
			// compares equal to null.
			Assert.True (s == null);
		}

		[Fact]
		public void Job5_ExitPopup_EscapeOpens_NoOrEscapeCloses_OtherQuits ()
		{
			Home ();
			Collider start = G ("Play").GetComponent<Collider> ();
			Engine.Key (KeyCode.Escape);
			Assert.True (On ("ExitPopUp") && On ("ExitBG"));
			Assert.False (start.enabled);
			Assert.Equal ("YesNoConfirm", AndroidHardwareBack.CurrentGameStatus);
			Engine.Tap (G ("NoToExitPopUp"));
			Assert.False (On ("ExitPopUp"));
			Assert.True (start.enabled);
			Assert.Equal ("", AndroidHardwareBack.CurrentGameStatus);
			// Two presses in a row: the second closes the popup the first opened, and neither of
			// them quits.
			Engine.Key (KeyCode.Escape);
			Engine.Key (KeyCode.Escape);
			Assert.False (On ("ExitPopUp"));
			Assert.False (Engine.QuitCalled);
			Engine.Key (KeyCode.Escape);
			Engine.Tap (G ("YesToExit"));
			Assert.True (Engine.QuitCalled);
			Assert.False (On ("ExitPopUp"));
			// Called directly. The status is still empty at 0.25 s and reads SplashScreen by 0.35
			// s, so it is set after a delay in that range.
			G ("ExitPopManager").GetComponent<ExitPopManager> ().BackToGame ();
			Engine.Run (0.25f);
			Assert.Equal ("", AndroidHardwareBack.CurrentGameStatus);
			Engine.Run (0.1f);
			Assert.Equal ("SplashScreen", AndroidHardwareBack.CurrentGameStatus);
		}

		[Fact]
		public void ExitPopup_OnlyOnHomeView_NotReopenedWhileOpen ()
		{
			Home ();
			PRIDALINExitPopupInteraction.HomeViewEnded ();
			Engine.Key (KeyCode.Escape);
			Assert.False (On ("ExitPopUp"));
			PRIDALINExitPopupInteraction.HomeViewStarted ();
			Engine.Key (KeyCode.Escape);
			Assert.True (On ("ExitPopUp"));
			// With any other status, Escape is not handled: the status stays as it is and the open
			// popup stays open.
			AndroidHardwareBack.CurrentGameStatus = "Other";
			Engine.Key (KeyCode.Escape);
			Assert.Equal ("Other", AndroidHardwareBack.CurrentGameStatus);
			Assert.True (On ("ExitPopUp"));
		}

		// Answers one request on 127.0.0.1 and points the WWW proxy at it, then loads the home screen.
		static DownloadPopUpAtStart_New MoreGames (string status, string body)
		{
			// Port 0 lets the OS choose a free port, which is read back from LocalEndpoint for the
			// proxy URL.
			var l = new TcpListener (IPAddress.Loopback, 0);
			l.Start ();
			// Both flags are cleared, so this load fetches afresh and Until waits for this request
			// and not an earlier one.
			answered = DownloadPopUpAtStart_New.shown = false;
			Environment.SetEnvironmentVariable ("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port);
			// Runs on a pool thread because AcceptTcpClient blocks until the game's request
			// arrives.
			Task.Run (() => {
				using (var c = l.AcceptTcpClient ()) {
					var s = c.GetStream ();
					// Reads at least one byte of the request, up to 8192, and ignores its content,
					// so every path gets the same reply.
					s.ReadAtLeast (new byte[8192], 1);
					// Set before the reply is written, so the test thread may resume while the
					// response is still in flight.
					answered = true;
					var b = Encoding.UTF8.GetBytes (body);
					// Content-Length and Connection: close tell the client where the body ends.
					s.Write (Encoding.UTF8.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n"));
					s.Write (b);
				}
				// The listener serves a single connection, so each MoreGames call opens a new one.
				l.Stop ();
			});
			Engine.LoadScene (1);
			// Until waits only for the request to arrive; callers run more frames before they read
			// the popup.
			Until (() => answered);
			return G ("MoreGames").GetComponent<DownloadPopUpAtStart_New> ();
		}

		[Fact]
		public void Job6_MoreGamesPopup_ShowsNameAfter2s_YesOpensMarket ()
		{
			var d = MoreGames ("200 OK", "{\"Name\":\"Zombie Two\",\"PackageName\":\"com.x.z2\"}");
			Assert.False (On ("MoreGamePopup"));
			float t0 = Time.time;
			Until (() => On ("MoreGamePopup"));
			// t0 is taken once the request has arrived, and the popup comes no sooner than about 2
			// s later.
			Assert.True (Time.time - t0 > 1.99f);
			Assert.Equal ("Zombie Two", d.myGameName.text);
			Assert.True (On ("MoreGamesBG"));
			// Scale 1 for a short name; the 40-character name in the next test is scaled to 0.5.
			Assert.Equal (1f, d.GameNameParent.localScale.x);
			Engine.Tap (G ("YesToPopUp"));
			Engine.Run (0.2f);
			Assert.Equal ("market://details?id=com.x.z2", Engine.OpenedUrls.Single ());
			// Yes opens the market link built from PackageName, and the popup's object is
			// destroyed afterwards.
			Assert.True (d == null);
		}

		[Fact]
		public void MoreGamesPopup_LongNameScaled_NoCloses_FailuresShowNothing ()
		{
			var d = MoreGames ("200 OK", "{\"Name\":\"" + new string ('Z', 40) + "\",\"PackageName\":\"p\"}");
			Until (() => On ("MoreGamePopup"));
			Assert.Equal (0.5f, d.GameNameParent.localScale.x);
			Engine.Tap (G ("NoToPopUp"));
			Assert.False (On ("MoreGamePopup"));
			Assert.Empty (Engine.OpenedUrls);
			// Three failing replies: a server error, JSON without a Name, and JSON that cannot be
			// parsed. Each must leave the popup hidden and the name empty.
			foreach (var (status, body) in new[] { ("500 Server Error", "{\"Name\":\"A\",\"PackageName\":\"p\"}"), ("200 OK", "{}"), ("200 OK", "{oops") }) {
				d = MoreGames (status, body);
				// The real-time sleep gives the responder thread time to write the reply, which
				// Until did not wait for; 2.5 s of game time then passes the 2 s delay.
				Thread.Sleep (300);
				Engine.Run (2.5f);
				Assert.False (On ("MoreGamePopup"));
				Assert.Equal ("", d.myGameName.text);
			}
		}

		[Fact]
		public void Job7_StartAlert_FromHomeShowsSlidesIn_YesOpensUrl ()
		{
			Start ();
			Assert.True (Alert.gameObject.activeSelf);
			// Input stays off while the alert is up and comes back on with Yes.
			Assert.False (InputX.enabled);
			Assert.Equal ("Zombie Town", Alert.Title.text);
			Assert.Equal ("Free this week.\n Get it now", Alert.Message.text);
			Assert.Equal ("Yes", Alert.Yes.text);
			Assert.Equal (Color.white, Alert.No.color);
			Assert.Equal (Color.red, Alert.TitleRenderer.sharedMaterial.color);
			// The alert starts 35 units up and settles at 0 within 1.6 s.
			Assert.Equal (35f, Alert.CommonParent.localPosition.y);
			Engine.Run (1.6f);
			Assert.InRange (Alert.CommonParent.localPosition.y, -0.01f, 0.01f);
			Engine.Tap (G ("PRIDALINStartAlert_Yes_Btn"));
			Assert.Equal ("market://details?id=example.zombietown", Engine.OpenedUrls.Single ());
			Assert.True (InputX.enabled);
			Assert.True (PRIDALINBannerAd.Instance.isVisible);
			Engine.Run (1.1f);
			Assert.False (Alert.gameObject.activeSelf);
			// Scene 0 loaded again: its second alert goes, and the kept one stays hidden.
			Engine.LoadScene (0);
			Engine.Run (0.1f);
			Transform kept = Alert.transform.parent;
			// Children are counted by name, to show the duplicate alert was removed and not merely
			// hidden.
			Assert.Single (Enumerable.Range (0, kept.childCount), i => kept.GetChild (i).name == "PRIDALINStartAlert");
			Assert.False (Alert.gameObject.activeSelf);
		}

		[Fact]
		public void StartAlert_ShortMessageFallback_TapsWaitForSlide_NoCloses ()
		{
			AlertShown (true);
			Start ();
			// A message this short is replaced by the default text.
			Alert.Show (new AlertData { gameName = "Zed", backGroundMessage = "Hi.", url = "u" });
			Assert.Equal ("FREE for Limited Time!!\nDownload Now?", Alert.Message.text);
			Engine.Run (0.3f);
			// A tap 0.3 s in, while the alert is still sliding, has no effect, and input stays
			// off.
			Engine.Tap (G ("PRIDALINStartAlert_No_Btn"));
			Assert.False (InputX.enabled);
			Engine.Run (1.5f);
			// Once the slide has ended, the same tap closes the alert and no URL is opened.
			Engine.Tap (G ("PRIDALINStartAlert_No_Btn"));
			Assert.True (InputX.enabled);
			Engine.Run (1.1f);
			Assert.False (Alert.gameObject.activeSelf);
			Assert.Empty (Engine.OpenedUrls);
		}

		[Fact]
		public void Job8_MoreButton_HandedToManager_ShownWithPromotionTexture ()
		{
			AlertShown (true);
			Start ();
			// The promotion's texture is shared by reference with the More button on the home
			// screen, and again after level selection loads.
			Texture texture = PRIDALINPromotion.Instance.moreBtnTexture;
			Assert.NotNull (texture);
			Assert.True (On ("More"));
			Assert.Same (texture, G ("More").GetComponent<Renderer> ().sharedMaterial.mainTexture);
			// The manager holds the current scene's More collider, and after scene 2 loads it
			// holds that scene's collider.
			Assert.Same (G ("More").GetComponent<Collider> (), MoreButtonManager.instance.collider);
			Engine.LoadScene (2);
			Engine.Step ();
			Assert.Same (texture, G ("More").GetComponent<Renderer> ().sharedMaterial.mainTexture);
			Assert.Same (G ("More").GetComponent<Collider> (), MoreButtonManager.instance.collider);
		}

		[Fact]
		public void MoreButton_HiddenUntilTexturesLoad_PromotioManagerHandsIt ()
		{
			PRIDALINPromotion p = null;
			GameObject more = null;
			// A minimal scene built by hand: the promotion object, a More button, and the two
			// scripts that are handed it.
			Scene (() => {
				p = Add<PRIDALINPromotion> ("Promotion");
				more = Button ("More", Vector3.zero);
				Add<PromotioManager> ("PM").MoreButtonRenderer = more.GetComponent<Renderer> ();
				var w = Add<WebserviceDemo> ("WS");
				w.MoreBtn = more;
				w.moreBtnRenderr = more.GetComponent<Renderer> ();
			});
			Engine.Step ();
			// Hidden until textures arrive, though the manager already holds its collider.
			Assert.False (more.activeSelf);
			Assert.Same (more.GetComponent<Collider> (), MoreButtonManager.instance.collider);
			// Stands in for the texture download by setting a texture and calling the loaded
			// callback.
			p.moreBtnTexture = new Texture2D (4, 4);
			p.onLoadedMoreButtonTextures ();
			Assert.True (more.activeSelf);
		}

		[Fact]
		public void Job9_FirstRunGrant_15Each_NotAgainAfterSpent ()
		{
			string[] items = { "Meat", "Light", "Bomb" };
			Home ();
			// The first run grants 15 of each item; the loop then spends each one to zero.
			foreach (string k in items) {
				Assert.Equal (15, PlayerPrefs.GetInt ("Current" + k));
				PlayerPrefs.SetInt ("Current" + k, 0);
			}
			Engine.LoadScene (1);
			Engine.Run (0.1f);
			PlaySelectedLevel.LevelToPlay2 = "Level1";
			Engine.LoadScene (3);
			Engine.Step ();
			// Loading home and the play area again does not grant the items again while the counts
			// are spent.
			Assert.All (items, k => Assert.Equal (0, PlayerPrefs.GetInt ("Current" + k)));
			Assert.Equal ("0", G ("BombLable").GetComponent<TextMesh> ().text);
			Assert.False (G ("Bomb").GetComponent<Collider> ().enabled);
			// After the engine reset, scene 3 is loaded directly without the home screen, and it
			// shows and stores 15 of each.
			Engine.Reset ();
			Scenes.Register ();
			Engine.LoadScene (3);
			Assert.All (items, k => Assert.Equal ("15", G (k + "Lable").GetComponent<TextMesh> ().text));
			Assert.All (items, k => Assert.Equal (15, PlayerPrefs.GetInt ("Current" + k)));
		}
	}
}
