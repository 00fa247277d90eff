/*
 * Drives the ad manager through the simulated engine and checks what reaches the ad plugin stub
 * and the main camera. Boot gives each launch fresh statics and a scene with a camera and an
 * InitTheAds object set to the chosen banner and interstitial types, then steps one frame.
 * Assertions read the plugin stub's counters, log lines counted by substring, and the camera rect,
 * which the tests expect to shift by CameraViewPort while a banner shows. The manager and plugin
 * keep static state, so tests start with Boot, or clear IsInitCompleted themselves when they load
 * a scene directly.
 */
using System;
using System.IO;
using System.Linq;
using PRIDALIN;
using PRIDALIN.Ads;
using UnityEngine;
using Xunit;
using AT = PRIDALIN.Ads.BannerAdData.AdTypes;
using IT = PRIDALIN.Ads.InterstitialAdData.AdTypes;

namespace Game.Tests
{
	public class AdsTests : World
	{
		PRIDALINAdmanager Ads { get { return PRIDALINAdmanager.Instance; } }

		/// <summary>
		/// Matches anywhere in a line, so "showing banner 1" also counts "showing banner 1
		/// (SMART_BANNER, LowerCenter)".
		/// </summary>
		static int Count (string log)
		{
			return Engine.Logs.Count (l => l.Contains (log));
		}

		// A fresh launch (statics as a new process has them) with an InitTheAds scene; one frame runs its Start.
		static Camera Boot (AT banner, int rate = 30000, bool first = false, IT inter = IT.AdmobOnly, string data = null, Action extra = null)
		{
			// Only the removed-flag test passes data, using Engine.DataPath so the relaunch sees
			// what the first launch stored.
			Engine.Reset (data);
			GoogleMobileAd.Reset ();
			InitTheAds.IsInitCompleted = false;
			PRIDALINAdmanager.IsAdmobBannerLoaded = false;
			// The field is private static, so it is cleared through reflection; left set, a banner
			// from an earlier launch would carry into this one.
			typeof(PRIDALINAdmanager).GetField ("m_AdBanner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue (null, null);
			Camera cam = null;
			// extra runs inside the scene builder, so its objects and listeners exist before the
			// first Step runs InitTheAds.Start.
			Scene (() => {
				cam = MainCamera ();
				cam.gameObject.AddComponent<ViewportChangeTarget> ();
				var init = Add<InitTheAds> ("Ads");
				init.bannerAdData = new BannerAdData { adType = banner };
				init.interstitialAdData = new InterstitialAdData { refreshRate = rate, loadFirstTime = first, AdType = inter };
				if (extra != null)
					extra ();
			});
			Engine.Step ();
			return cam;
		}

		[Fact]
		public void Job34_Ads_BannerOnLoad_ShowHide_MutedInterstitial ()
		{
			float during = -1;
			// The listener records the volume at the moment the interstitial reports closing; the
			// test expects 0 there and 0.7 afterwards.
			Camera cam = Boot (AT.AdmobOnly, extra: () => GoogleMobileAd.addEventListener ("on_interstitial_ad_closed", e => during = AudioListener.volume));
			// The camera rect moves by this fraction: 0.1 up for a bottom banner, and -0.1 for a
			// top banner in the settings test.
			Ads.CameraViewPort = 0.1f;
			Assert.True (InitTheAds.IsInitCompleted && Ads.IsInitDone && GoogleMobileAd.IsInited);
			// AdMob only: no in-house banner, nor room for one, before the AdMob banner loads.
			Ads.ShowBannerAd ();
			Assert.Equal (0f, cam.rect.y);
			Assert.Equal ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", GoogleMobileAd.BannersUnitID);
			Assert.Equal ("ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY", GoogleMobileAd.InterstisialsUnitID);
			// The AdMob banner load only completes on this second frame, which is when it is shown
			// and the rect moves.
			Engine.Step ();
			Assert.True (PRIDALINAdmanager.IsAdmobBannerLoaded);
			Assert.Equal (1, Count ("showing banner 1 (SMART_BANNER, LowerCenter)"));
			Assert.Equal (0.1f, cam.rect.y);
			Ads.ShowAds (false);
			Assert.Equal (1, Count ("hiding banner 1"));
			Assert.Equal (0f, cam.rect.y);
			Ads.ShowAds (true);
			Assert.Equal (2, Count ("showing banner 1"));
			Ads.HideBannerAd ();
			Assert.Equal (2, Count ("hiding banner 1"));
			Assert.Equal (0f, cam.rect.y);
			Ads.ShowBannerAd ();
			Assert.Equal (3, Count ("showing banner 1"));
			Assert.Equal (0.1f, cam.rect.y);
			AudioListener.volume = 0.7f;
			Ads.ShowInterstitial ();
			Assert.Equal (1, GoogleMobileAd.InterstitialsShown);
			Assert.Equal (0f, during);
			Assert.Equal (0.7f, AudioListener.volume);
		}

		[Fact]
		public void Ads_Interstitial_LoadFirstTime_RefreshRate_NegativeRateUnthrottled ()
		{
			// Refresh rate 1000 with loadFirstTime set: the first request shows nothing and the
			// second shows, then one second must pass, so at 0.5 s the count stays 1 and at 1.1 s
			// it reaches 2.
			Boot (AT.AdmobOnly, 1000, true);
			Engine.Step ();
			Ads.ShowInterstitial ();
			Assert.Equal (0, GoogleMobileAd.InterstitialsShown);
			Ads.ShowInterstitial ();
			Assert.Equal (1, GoogleMobileAd.InterstitialsShown);
			Engine.Run (0.5f);
			Ads.ShowInterstitial ();
			Assert.Equal (1, GoogleMobileAd.InterstitialsShown);
			Engine.Run (0.6f);
			Ads.ShowInterstitial ();
			Assert.Equal (2, GoogleMobileAd.InterstitialsShown);
			// A negative rate should not throttle, so both calls are expected to show; the total
			// of 2 relies on Boot clearing the stub's count.
			Boot (AT.AdmobOnly, -60000);
			Engine.Step ();
			Ads.ShowInterstitial ();
			Engine.Step ();
			Ads.ShowInterstitial ();
			Assert.Equal (2, GoogleMobileAd.InterstitialsShown);
		}

		[Fact]
		public void Ads_LoadFailure_FallsBackToInHouseBannerAndInterstitial ()
		{
			Renderer banner = null, inter = null, more = null;
			Boot (AT.Both, inter: IT.IncentPRIDALIN, extra: () => {
				banner = Button ("Banner", Vector3.zero).GetComponent<Renderer> ();
				banner.enabled = false;
				banner.gameObject.AddComponent<PRIDALINBannerAd> ();
				inter = Button ("Inter", Vector3.zero).GetComponent<Renderer> ();
				inter.enabled = false;
				inter.gameObject.AddComponent<PRIDALINInterstitialAd> ();
				more = Button ("More", Vector3.right * 3).GetComponent<Renderer> ();
			});
			// Loads are requested in Boot's frame and resolved on the next Step, so failing them
			// here is still in time.
			GoogleMobileAd.LoadsFail = true;
			MoreButtonManager.instance.SetMoreButton (more);
			Engine.Step ();
			Assert.False (PRIDALINAdmanager.IsAdmobBannerLoaded);
			Assert.True (banner.enabled && PRIDALINBannerAd.Instance.isVisible);
			Assert.Equal (1, Count ("Changing : Main Camera"));
			Ads.ShowInterstitial ();
			Assert.Equal (0, GoogleMobileAd.InterstitialsShown);
			// The in-house interstitial replaces the AdMob one, hides the in-house banner and
			// switches off the More button's collider.
			Assert.True (inter.enabled);
			Assert.False (banner.enabled);
			Assert.False (more.GetComponent<Collider> ().enabled);
		}

		[Fact]
		public void Ads_InHouseInterstitial_TapClosesIt_DelayHoldsTheNext ()
		{
			// Scene 0 holds the in-house banner and interstitial, as a run has them.
			InitTheAds.IsInitCompleted = false;
			Scenes.Register ();
			Engine.LoadScene (0);
			Engine.Step ();
			GameObject inter = Scenes.Get ("PRIDALINInterstitial"), more = Button ("More", Vector3.right * 3);
			MoreButtonManager.instance.SetMoreButton (more.GetComponent<Renderer> ());
			Ads.ShowInterstitial ();
			Assert.True (inter.GetComponent<Renderer> ().enabled);
			Assert.False (more.GetComponent<Collider> ().enabled);
			Engine.Tap (inter);
			Assert.False (inter.GetComponent<Renderer> ().enabled);
			Assert.True (more.GetComponent<Collider> ().enabled && Scenes.Get ("PRIDALINBanner").GetComponent<Renderer> ().enabled);
			// Requested right after a close, the next interstitial is held back by the delay and
			// stays hidden.
			Ads.ShowInterstitial ();
			Assert.False (inter.GetComponent<Renderer> ().enabled);
		}

		[Fact]
		public void Ads_RemovedFlag_HonouredNowAndAtNextInit ()
		{
			Boot (AT.AdmobOnly);
			Engine.Step ();
			Ads.SetAdIsRemoved ();
			Ads.ShowInterstitial ();
			Ads.ShowBannerAd ();
			Assert.Equal (0, GoogleMobileAd.InterstitialsShown);
			Assert.Equal (1, Count ("showing banner 1"));
			// On the relaunch the stored flag stops ads before the plugin is initialised at all.
			Boot (AT.AdmobOnly, data: Engine.DataPath);
			Engine.Step ();
			Assert.True (Ads.IsInitDone && Ads.IsAdRemoved);
			Assert.False (GoogleMobileAd.IsInited);
			Ads.ShowInterstitial ();
			Ads.ShowAds (true);
			Ads.ShowBannerAd ();
			Assert.Equal (0, GoogleMobileAd.InterstitialsShown);
			Assert.Equal (0, Count ("GoogleMobileAdBanner"));
		}

		[Fact]
		public void Ads_UnityAds_ReturnsEarly_LaterInitRunsFullSetup ()
		{
			Boot (AT.UnityAds);
			Engine.Step ();
			Assert.False (Ads.IsInitDone);
			Assert.False (GoogleMobileAd.IsInited);
			Ads.ShowAds (true);
			Ads.ShowBannerAd ();
			Assert.Equal (0, Count ("GoogleMobileAdBanner"));
			// A later Init with default data runs the full AdMob setup that the UnityAds type
			// skipped.
			Ads.Init (new BannerAdData (), new InterstitialAdData ());
			Engine.Step ();
			Assert.True (Ads.IsInitDone && GoogleMobileAd.IsInited && PRIDALINAdmanager.IsAdmobBannerLoaded);
		}

		[Fact]
		public void Ads_SettingsResource_SetsIdsAndTopBanner ()
		{
			string dir = Path.Combine (Path.GetTempPath (), "res-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (dir);
			string json = "{\"Android_BannerLocation\":1,\"Android_BannerID\":\"B1\",\"Android_IntertitialID\":\"I1\"}";
			File.WriteAllText (Path.Combine (dir, "AdMobSettings.txt"), json.EncodeBase64String ().EncodeBase64String ());
			Camera cam;
			try {
				// Must be set before Boot, whose Start reads the settings; the finally block
				// restores it for other tests.
				Engine.ResourcesPath = dir;
				cam = Boot (AT.AdmobOnly);
				Ads.CameraViewPort = 0.1f;
				Engine.Step ();
			} finally {
				Engine.ResourcesPath = "Resources";
				Directory.Delete (dir, true);
			}
			Assert.Equal ("B1", GoogleMobileAd.BannersUnitID);
			Assert.Equal ("B1\n\nI1", Ads.AdmobIDsToString ());
			Assert.Equal (1, Count ("showing banner 1 (SMART_BANNER, UpperCenter)"));
			// The banner covers the top, so the view moves down.
			Assert.Equal (-0.1f, cam.rect.y);
		}

		[Fact]
		public void Ads_InHouseBannerType_ShowAdsHidesAndShowsIt ()
		{
			Renderer banner = null;
			Camera cam = Boot (AT.IncentPRIDALIN, extra: () => {
				banner = Button ("Banner", Vector3.zero).GetComponent<Renderer> ();
				banner.sharedMaterial = new Material (Shader.Find ("Diffuse")) { mainTexture = new Texture2D (320, 50) };
				banner.gameObject.AddComponent<PRIDALINBannerAd> ();
			});
			Ads.CameraViewPort = 0.1f;
			// The in-house banner type shows at once, without waiting for a load.
			Ads.ShowAds (true);
			Assert.True (banner.enabled && PRIDALINBannerAd.Instance.isVisible);
			Assert.Equal (0.1f, cam.rect.y);
			Ads.ShowAds (false);
			Assert.False (banner.enabled);
			Assert.Equal (0f, cam.rect.y);
		}
	}
}
