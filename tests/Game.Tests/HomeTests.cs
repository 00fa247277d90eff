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
	public class HomeTests : World, IDisposable
	{
		readonly string proxy = Environment.GetEnvironmentVariable ("HTTP_PROXY");
		readonly Material on = new Material ((Shader)null), off = new Material ((Shader)null);
		NewSplash splash;
		static volatile bool answered;

		public HomeTests ()
		{
			InputX.enabled = NewSplash.IsSoundOn = true;
			HelpSwitcher.MoveUp = HelpSwitcher.MoveDown = HelpSwitcher.MoveLeft = HelpSwitcher.MoveRight = false;
		}

		public void Dispose ()
		{
			Environment.SetEnvironmentVariable ("HTTP_PROXY", proxy);
		}

		// Camera, "MethodCaller" (NewSplash, click sound, music button) and home buttons.
		GameObject[] Home (params string[] names)
		{
			MainCamera ();
			var music = Button ("Music", new Vector3 (0, 4, 0));
			var m = music.AddComponent<MusicMetChange> ();
			m.MusicOnMat = on;
			m.MusicOffMat = off;
			splash = Add<NewSplash> ("MethodCaller");
			splash.gameObject.AddComponent<AudioSource> ();
			splash.ClickSound = new AudioClip ();
			splash.MusicBtn = music;
			return names.Select ((n, i) => {
				var b = Button (n, new Vector3 (i * 2 - 6, -3, 0));
				b.AddComponent<SplashScreenCollider> ().MethodCaller = splash.gameObject;
				b.AddComponent<ClickAnimation> ();
				return b;
			}).ToArray ();
		}

		GameObject PauseSound (out GameObject matBtn)
		{
			var p = Button ("Sound", new Vector3 (6, 3, 0));
			p.AddComponent<ClickAnimation> ();
			matBtn = Obj ("SoundMat");
			matBtn.AddComponent<Renderer> ();
			var c = matBtn.AddComponent<PlayAreaSoundMatChange> ();
			c.MusicOnMat = on;
			c.MusicOffMat = off;
			p.AddComponent<PauseScreenCollider> ().Soundbtn = matBtn;
			return p;
		}

		static Material Mat (GameObject go)
		{
			return go.GetComponent<Renderer> ().sharedMaterial;
		}

		static void Ads ()
		{
			InitTheAds.IsInitCompleted = false;
			var a = Add<InitTheAds> ("Ads");
			a.bannerAdData.adType = BannerAdData.AdTypes.IncentPRIDALIN;
			a.interstitialAdData.AdType = InterstitialAdData.AdTypes.IncentPRIDALIN;
		}

		static Renderer MoreBtn (string name = "More")
		{
			return Button (name, new Vector3 (6, 1, 0)).GetComponent<Renderer> ();
		}

		[Fact]
		public void Job1_Sound_TogglesFlagVolumeAndMaterials ()
		{
			GameObject[] b = null;
			GameObject pause = null, matBtn = null, music2 = null;
			Scene (() => b = Home ("Sound"));
			Engine.Run (0.1f);
			Assert.Equal (1f, AudioListener.volume);
			Engine.Tap (b [0]);
			Engine.Run (0.1f);
			Assert.False (NewSplash.IsSoundOn);
			Assert.Equal (0f, AudioListener.volume);
			Assert.Same (off, Mat (splash.MusicBtn));
			Assert.Single (Engine.ClipsPlayed);
			AudioListener.volume = 1;
			Scene (() => Add<LevelSelectionSound> ("LS"));
			Engine.Step ();
			Assert.Equal (0f, AudioListener.volume);
			AudioListener.volume = 1;
			Scene (() => {
				Add<PlayAreaSound> ("PA");
				pause = PauseSound (out matBtn);
				music2 = Button ("Music2", new Vector3 (0, 0, 50));
				music2.AddComponent<MusicMetChange> ().MusicOffMat = off;
			});
			Engine.Step ();
			Assert.Equal (0f, AudioListener.volume);
			Assert.Same (off, Mat (matBtn));
			Assert.Same (off, Mat (music2));
			Engine.Tap (pause);
			Engine.Run (0.1f);
			Assert.True (NewSplash.IsSoundOn);
			Assert.Equal (1f, AudioListener.volume);
			Assert.Same (on, Mat (matBtn));
		}

		[Fact]
		public void SoundFlag_OffAtStart_HomeTurnsOn_PauseTurnsOff ()
		{
			NewSplash.IsSoundOn = false;
			GameObject[] b = null;
			GameObject pause = null, matBtn = null;
			Scene (() => {
				b = Home ("Sound");
				pause = PauseSound (out matBtn);
			});
			Engine.Run (0.1f);
			Assert.Equal (0f, AudioListener.volume);
			Assert.Same (off, Mat (splash.MusicBtn));
			Engine.Tap (b [0]);
			Engine.Run (0.1f);
			Assert.True (NewSplash.IsSoundOn);
			Assert.Equal (1f, AudioListener.volume);
			Assert.Same (on, Mat (splash.MusicBtn));
			Engine.Tap (pause);
			Engine.Run (0.1f);
			Assert.False (NewSplash.IsSoundOn);
			Assert.Equal (0f, AudioListener.volume);
			Assert.Same (off, Mat (matBtn));
		}

		[Fact]
		public void Job2_HelpAndShop_SlideAtRateAndStopOnTargets ()
		{
			GameObject[] b = null;
			HelpSwitcher hs = null;
			Scene (() => {
				b = Home ("HelpS", "OK", "Shop", "BackC");
				hs = Add<HelpSwitcher> ("Switcher");
				hs.Rate = 10;
				hs.MainScreenToMove = Obj ("Main");
				hs.DownTarget = Obj ("Down");
				hs.UpTarget = Obj ("Up");
				hs.UpTarget.transform.localPosition = new Vector3 (0, 5, 0);
				hs.ShopScreenToMove = Obj ("ShopScreen");
				hs.LeftTearget = Obj ("Left");
				hs.RightTarget = Obj ("Right");
				hs.RightTarget.transform.localPosition = new Vector3 (5, 0, 0);
			});
			Transform main = hs.MainScreenToMove.transform, shop = hs.ShopScreenToMove.transform;
			Engine.Step ();
			Engine.Tap (b [0]);
			Engine.Run (0.2f);
			Assert.InRange (main.localPosition.y, 2f, 2.4f);
			Engine.Run (0.4f);
			Assert.Equal (5f, main.localPosition.y);
			Assert.False (HelpSwitcher.MoveUp);
			Engine.Tap (b [1]);
			Engine.Run (0.6f);
			Assert.Equal (0f, main.localPosition.y);
			Assert.False (HelpSwitcher.MoveDown);
			Engine.Tap (b [2]);
			Engine.Run (0.6f);
			Assert.Equal (5f, shop.localPosition.x);
			Assert.False (HelpSwitcher.MoveRight);
			Engine.Tap (b [3]);
			Engine.Run (0.6f);
			Assert.Equal (0f, shop.localPosition.x);
			Assert.False (HelpSwitcher.MoveLeft);
			Assert.Equal (2, Engine.ClipsPlayed.Count);
		}

		[Fact]
		public void Job3_Play_ClickEffectsThenInterstitialAndLevelSelection ()
		{
			GameObject play = null;
			Renderer inter = null, more = null;
			Scenes (null, () => {
				var root = Add<SplashManageCollider> ("Buttons");
				play = Home ("Play") [0];
				play.transform.parent = root.transform;
				Ads ();
				inter = Button ("Interstitial", new Vector3 (0, 0, 50)).GetComponent<Renderer> ();
				inter.enabled = false;
				inter.gameObject.AddComponent<PRIDALINInterstitialAd> ();
				Add<HomeScreenPromotion> ("Promo").MoreButtonRenderer = more = MoreBtn ();
			});
			Engine.LoadScene (1);
			Engine.Step ();
			Collider col = play.GetComponent<Collider> (), moreCol = more.GetComponent<Collider> ();
			Engine.Run (1.3f);
			Assert.False (col.enabled);
			Engine.Run (0.15f);
			Assert.True (col.enabled);
			Engine.PointerDown (play);
			Material mat = play.GetComponent<Renderer> ().sharedMaterial;
			Assert.Equal (Color.white, mat.color);
			Assert.Equal (1.07f, play.transform.localScale.x, 4);
			Engine.PointerUp ();
			Assert.Equal (0.5f, mat.color.r);
			Assert.Equal (1f, play.transform.localScale.x);
			Assert.False (col.enabled);
			Assert.False (PRIDALINExitPopupInteraction.IsHomeView);
			Assert.Single (Engine.ClipsPlayed);
			Engine.Run (0.15f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
			Engine.Run (0.1f);
			Assert.Equal ("#2LevelSelection", Application.loadedLevelName);
			Assert.True (inter.enabled);
			Assert.False (moreCol.enabled);
			Assert.Empty (Engine.Errors);
		}

		[Fact]
		public void Job4_LoadNextLevel_LoadsScene1AndShowsPercent ()
		{
			NewSplash s1 = null;
			SplashScreenScript s2 = null;
			Scenes (() => {
				s1 = Add<NewSplash> ("Splash");
				s1.MusicBtn = Obj ("Music");
				s1.progressText = Add<TextMesh> ("Text");
			}, () => {
				s2 = Add<SplashScreenScript> ("Splash");
				s2.progressText = Add<TextMesh> ("Text");
			});
			Engine.LoadScene (0);
			Engine.Step ();
			s1.LoadNextLevel (0);
			Engine.Frames (2);
			Assert.Equal ("Loading: 31%", s1.progressText.text);
			Engine.Frames (2);
			Assert.Equal (1, Application.loadedLevel);
			Assert.Equal ("Loading: 90%", s1.progressText.text);
			var old = s2;
			old.LoadNextLevel (0);
			Engine.Frames (4);
			Assert.Equal ("Loading: 90%", old.progressText.text);
			Assert.NotSame (old, s2);
		}

		ExitPopManager ExitPopup (out GameObject no, out GameObject yes)
		{
			var epm = Add<ExitPopManager> ("ExitPop");
			epm.MainPopUp = Obj ("Popup", null, false).transform;
			epm.TranspernetBG = Obj ("BG", null, false);
			epm.StartButton = Button ("Play", new Vector3 (-6, -3, 0));
			epm.HelpButton = Button ("HelpS", new Vector3 (-4, -3, 0));
			epm.SoundButton = Button ("Sound", new Vector3 (-2, -3, 0));
			no = Button ("NoToExitPopUp", new Vector3 (-2, 0, 0), epm.MainPopUp);
			yes = Button ("YesToExit", new Vector3 (2, 0, 0), epm.MainPopUp);
			no.AddComponent<ExitPopUpSelecton> ().EPM = yes.AddComponent<ExitPopUpSelecton> ().EPM = epm;
			return epm;
		}

		[Fact]
		public void Job5_ExitPopup_EscapeOpens_NoOrEscapeCloses_OtherQuits ()
		{
			AndroidHardwareBack.CurrentGameStatus = "";
			ExitPopManager epm = null;
			GameObject no = null, yes = null;
			Scenes (null, () => {
				MainCamera ();
				Add<AndroidHardwareBack> ("Back");
				Add<HomeScreenPromotion> ("Promo").MoreButtonRenderer = MoreBtn ();
				epm = ExitPopup (out no, out yes);
			});
			Engine.LoadScene (1);
			Engine.Step ();
			GameObject popup = epm.MainPopUp.gameObject;
			Collider start = epm.StartButton.GetComponent<Collider> ();
			Engine.Key (KeyCode.Escape);
			Assert.True (popup.activeSelf && epm.TranspernetBG.activeSelf);
			Assert.False (start.enabled);
			Assert.Equal ("YesNoConfirm", AndroidHardwareBack.CurrentGameStatus);
			Engine.Tap (no);
			Assert.False (popup.activeSelf);
			Assert.True (start.enabled);
			Assert.Equal ("", AndroidHardwareBack.CurrentGameStatus);
			Engine.Key (KeyCode.Escape);
			Engine.Key (KeyCode.Escape);
			Assert.False (popup.activeSelf);
			Assert.False (Engine.QuitCalled);
			Engine.Key (KeyCode.Escape);
			Engine.Tap (yes);
			Assert.True (Engine.QuitCalled);
			Assert.False (popup.activeSelf);
			epm.BackToGame ();
			Engine.Run (0.25f);
			Assert.Equal ("", AndroidHardwareBack.CurrentGameStatus);
			Engine.Run (0.1f);
			Assert.Equal ("SplashScreen", AndroidHardwareBack.CurrentGameStatus);
		}

		[Fact]
		public void ExitPopup_OnlyOnHomeView_NotReopenedWhileOpen ()
		{
			ExitPopManager epm = null;
			Scenes (null, () => {
				Add<AndroidHardwareBack> ("Back");
				epm = ExitPopup (out _, out _);
			});
			Engine.LoadScene (1);
			AndroidHardwareBack.CurrentGameStatus = "";
			PRIDALINExitPopupInteraction.HomeViewEnded ();
			Engine.Key (KeyCode.Escape);
			Assert.False (epm.MainPopUp.gameObject.activeSelf);
			PRIDALINExitPopupInteraction.HomeViewStarted ();
			Engine.Key (KeyCode.Escape);
			Assert.True (epm.MainPopUp.gameObject.activeSelf);
			AndroidHardwareBack.CurrentGameStatus = "Other";
			Engine.Key (KeyCode.Escape);
			Assert.Equal ("Other", AndroidHardwareBack.CurrentGameStatus);
			Assert.True (epm.MainPopUp.gameObject.activeSelf);
		}

		// Answers one request on 127.0.0.1 and points the WWW proxy at it.
		static void Serve (string status, string body)
		{
			var l = new TcpListener (IPAddress.Loopback, 0);
			l.Start ();
			answered = false;
			Environment.SetEnvironmentVariable ("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port);
			Task.Run (() => {
				using (var c = l.AcceptTcpClient ()) {
					var s = c.GetStream ();
					s.ReadAtLeast (new byte[8192], 1);
					answered = true;
					var b = Encoding.UTF8.GetBytes (body);
					s.Write (Encoding.UTF8.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n"));
					s.Write (b);
				}
				l.Stop ();
			});
		}

		static void Until (Func<bool> done)
		{
			for (int i = 0; i < 3000; i++) {
				Engine.Step ();
				if (done ())
					return;
				Thread.Sleep (1);
			}
		}

		DownloadPopUpAtStart_New MoreGames (string status, string body, out GameObject yes, out GameObject no)
		{
			DownloadPopUpAtStart_New.shown = false;
			Serve (status, body);
			DownloadPopUpAtStart_New d = null;
			GameObject y = null, n = null;
			Scene (() => {
				MainCamera ();
				d = Add<DownloadPopUpAtStart_New> ("MoreGames");
				d.MoreGamePopup = Obj ("Popup", d.transform);
				d.TranspernetBG = Obj ("BG", d.transform, false);
				d.GameNameParent = Obj ("NameParent", d.MoreGamePopup.transform).transform;
				d.myGameName = Add<TextMesh> ("Name", d.GameNameParent);
				y = Button ("Yes", new Vector3 (2, 0, 0), d.MoreGamePopup.transform);
				n = Button ("NoToPopUp", new Vector3 (-2, 0, 0), d.MoreGamePopup.transform);
				y.AddComponent<PopupSelection> ().PopupObject = n.AddComponent<PopupSelection> ().PopupObject = d;
			});
			yes = y;
			no = n;
			return d;
		}

		[Fact]
		public void Job6_MoreGamesPopup_ShowsNameAfter2s_YesOpensMarket ()
		{
			var d = MoreGames ("200 OK", "{\"Name\":\"Zombie Two\",\"PackageName\":\"com.x.z2\"}", out GameObject yes, out _);
			Until (() => answered);
			Assert.False (d.MoreGamePopup.activeSelf);
			float t0 = Time.time;
			Until (() => d.MoreGamePopup.activeSelf);
			Assert.True (Time.time - t0 > 1.99f);
			Assert.Equal ("Zombie Two", d.myGameName.text);
			Assert.True (d.TranspernetBG.activeSelf);
			Assert.Equal (1f, d.GameNameParent.localScale.x);
			Engine.Tap (yes);
			Engine.Run (0.2f);
			Assert.Equal ("market://details?id=com.x.z2", Engine.OpenedUrls.Single ());
			Assert.False (d.MoreGamePopup.activeSelf);
			Assert.True (d == null);
		}

		[Fact]
		public void MoreGamesPopup_LongNameScaled_NoCloses_FailuresShowNothing ()
		{
			var d = MoreGames ("200 OK", "{\"Name\":\"" + new string ('Z', 40) + "\",\"PackageName\":\"p\"}", out _, out GameObject no);
			Until (() => d.MoreGamePopup.activeSelf);
			Assert.Equal (0.5f, d.GameNameParent.localScale.x);
			Engine.Tap (no);
			Assert.False (d.MoreGamePopup.activeSelf);
			Assert.Empty (Engine.OpenedUrls);
			foreach (var (status, body) in new[] { ("500 Server Error", "{\"Name\":\"A\",\"PackageName\":\"p\"}"), ("200 OK", "{}"), ("200 OK", "{oops") }) {
				Engine.Reset ();
				d = MoreGames (status, body, out _, out _);
				Until (() => answered);
				Thread.Sleep (300);
				Engine.Run (2.5f);
				Assert.False (d.MoreGamePopup.activeSelf);
				Assert.Equal ("", d.myGameName.text);
				Assert.Empty (Engine.Errors);
			}
		}

		PRIDALINStartAlert Alert ()
		{
			var a = Add<PRIDALINStartAlert> ("Alert");
			a.ThisCamera = Add<Camera> ("AlertCam", a.transform);
			a.ThisCamera.transform.localPosition = new Vector3 (0, 0, -10);
			Transform cp = a.CommonParent = Obj ("CommonParent", a.transform).transform;
			a.Title = Add<TextMesh> ("Title", cp);
			a.Message = Add<TextMesh> ("Message", cp);
			a.Yes = Button ("Yes", new Vector3 (2, 0, 0), cp).AddComponent<TextMesh> ();
			a.No = Button ("No", new Vector3 (-2, 0, 0), cp).AddComponent<TextMesh> ();
			a.TitleRenderer = Add<Renderer> ("Header", cp);
			a.ButtonRenderer = Add<Renderer> ("Button", cp);
			a.MainBGRenderer = Add<Renderer> ("BG", cp);
			foreach (var r in new[] { a.TitleRenderer, a.ButtonRenderer, a.MainBGRenderer })
				r.sharedMaterial = new Material ((Shader)null);
			a.transform.position = new Vector3 (100, 0, 0);
			return a;
		}

		static void TapThrough (PRIDALINStartAlert a, TextMesh label)
		{
			Engine.Tap ((Vector2)a.ThisCamera.WorldToScreenPoint (label.transform.position));
		}

		[Fact]
		public void Job7_StartAlert_FromHomeShowsSlidesIn_YesOpensUrl ()
		{
			typeof(PRIDALINPromotion).GetField ("m_IsAlertShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
			var data = new AlertData { url = "market://details?id=z3", gameName = "Zed", buttonYesText = "Get", buttonNoText = "Later",
				backGroundMessage = "Free today. Go", headerColor = Color.red, buttonTextColor = Color.yellow };
			PRIDALINStartAlert a = null;
			Scenes (() => {
				a = Alert ();
				Ads ();
			}, () => {
				Add<PRIDALINPromotion> ("Promotion").alertData = data;
				Add<HomeScreenPromotion> ("Home").MoreButtonRenderer = MoreBtn ();
			});
			Engine.LoadScene (0);
			Engine.Step ();
			Assert.False (a.gameObject.activeSelf);
			Engine.LoadScene (1);
			Engine.Step ();
			Assert.True (a.gameObject.activeSelf);
			Assert.False (InputX.enabled);
			Assert.Equal ("Zed", a.Title.text);
			Assert.Equal ("Free today.\n Go", a.Message.text);
			Assert.Equal ("Get", a.Yes.text);
			Assert.Equal (Color.yellow, a.No.color);
			Assert.Equal (Color.red, a.TitleRenderer.sharedMaterial.color);
			Assert.Equal (35f, a.CommonParent.localPosition.y);
			Engine.Run (1.6f);
			Assert.InRange (a.CommonParent.localPosition.y, -0.01f, 0.01f);
			TapThrough (a, a.Yes);
			Assert.Equal ("market://details?id=z3", Engine.OpenedUrls.Single ());
			Assert.True (InputX.enabled);
			Assert.True (PRIDALINBannerAd.Instance.isVisible);
			Engine.Run (1.1f);
			Assert.False (a.gameObject.activeSelf);
			Assert.Empty (Engine.Errors);
		}

		[Fact]
		public void StartAlert_ShortMessageFallback_TapsWaitForSlide_NoCloses ()
		{
			PRIDALINStartAlert a = null;
			Scene (() => {
				a = Alert ();
				Ads ();
			});
			Engine.Step ();
			a.Show (new AlertData { gameName = "Zed", backGroundMessage = "Hi.", url = "u" });
			Assert.Equal ("FREE for Limited Time!!\nDownload Now?", a.Message.text);
			Engine.Run (0.3f);
			TapThrough (a, a.No);
			Assert.False (InputX.enabled);
			Engine.Run (1.5f);
			TapThrough (a, a.No);
			Assert.True (InputX.enabled);
			Engine.Run (1.1f);
			Assert.False (a.gameObject.activeSelf);
			Assert.Empty (Engine.OpenedUrls);
		}

		[Fact]
		public void Job8_MoreButton_HandedToManager_ShownWithPromotionTexture ()
		{
			var tex = new Texture2D (4, 4);
			PRIDALINPromotion p = null;
			Renderer more = null, more2 = null;
			Scene (() => {
				p = Add<PRIDALINPromotion> ("Promotion");
				p.moreBtnTexture = tex;
				Add<PromotioManager> ("PM").MoreButtonRenderer = more = MoreBtn ();
				var w = Add<WebserviceDemo> ("WS");
				w.moreBtnRenderr = more;
				w.MoreBtn = more.gameObject;
			});
			Engine.Step ();
			Assert.True (more.gameObject.activeSelf);
			Assert.Same (tex, more.sharedMaterial.mainTexture);
			Assert.Same (more.GetComponent<Collider> (), MoreButtonManager.instance.collider);
			p.moreBtnTexture = null;
			Scene (() => {
				Add<LevelScreenPromotion> ("LP").MoreButtonRenderer = more2 = MoreBtn ("More2");
				var w = Add<WebserviceDemo> ("WS2");
				w.moreBtnRenderr = more2;
				w.MoreBtn = more2.gameObject;
			});
			Engine.Step ();
			Assert.False (more2.gameObject.activeSelf);
			Assert.Same (more2.GetComponent<Collider> (), MoreButtonManager.instance.collider);
			p.moreBtnTexture = tex;
			p.onLoadedMoreButtonTextures ();
			Assert.True (more2.gameObject.activeSelf);
		}

		static RemainingBomb[] Labels ()
		{
			return new[] { "BombLable", "LightLable", "MeatLable" }.Select (n => {
				var l = Add<RemainingBomb> (n);
				l.BombCounter = l.LightCounter = l.MeatCounter = Add<TextMesh> ("Count", l.transform);
				l.BombToDisable = l.LightToDisable = l.MeatToDisable = Button (n + "Item", new Vector3 (0, 0, 50));
				return l;
			}).ToArray ();
		}

		[Fact]
		public void Job9_FirstRunGrant_15Each_NotAgainAfterSpent ()
		{
			string[] items = { "Meat", "Light", "Bomb" };
			Scene (() => Add<DefaultSave> ("Save"));
			Engine.Run (0.1f);
			foreach (string k in items) {
				Assert.Equal (15, PlayerPrefs.GetInt ("Current" + k));
				PlayerPrefs.SetInt ("Current" + k, 0);
			}
			RemainingBomb[] r = null;
			Scene (() => {
				Add<DefaultSave> ("Save");
				r = Labels ();
			});
			Engine.Run (0.1f);
			Assert.All (r, l => Assert.Equal ("0", l.BombCounter.text));
			Assert.All (r, l => Assert.False (l.BombToDisable.GetComponent<Collider> ().enabled));
			Assert.All (items, k => Assert.Equal (0, PlayerPrefs.GetInt ("Current" + k)));
			Engine.Reset ();
			Scene (() => r = Labels ());
			Engine.Step ();
			Assert.All (r, l => Assert.Equal ("15", l.BombCounter.text));
			Assert.All (items, k => Assert.Equal (15, PlayerPrefs.GetInt ("Current" + k)));
		}
	}
}
