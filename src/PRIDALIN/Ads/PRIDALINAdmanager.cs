/*
 * Drives banner and interstitial ads for the session, choosing between AdMob (GoogleMobileAd) and
 * the in-house PRIDALIN banner and interstitial according to the configured ad types. Init must
 * run first: it reads the persisted ad-removal flag and loads AdMobSettings, then InitializeAll
 * registers unit IDs and event listeners. Banner load callbacks and the show and hide methods keep
 * every ViewportChangeTarget camera in step, shifting its rect by CameraViewPort while a banner is
 * up and back to y = 0 when it is gone. The flags canShow, IsAdmobBannerLoaded and
 * isIntertitialLoaded, together with m_lastImpressionTime, carry state between the asynchronous
 * listeners and later show requests.
 */
using UnityEngine;
using System;
using PRIDALIN.Promotion;
using PRIDALIN;
using ICSharpCode.SharpZipLib.Zip;


namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager : MonoBehaviour
	{

		public delegate void OnFullView ();

		public delegate void OnShrinkView ();

		public delegate void OnInterstitialAdWillShow ();

		public delegate void OnInterstitialAdClosed ();

		public BannerAdData bannerAdData;
		public InterstitialAdData interstitialData;

		private bool m_IsInitDone;
		private AdMobSettings admobSettings;
		private string BannerID;
		private string IntertitialID;
		/// <summary>
		/// Minimum number of seconds between interstitials. A negative value, such as this default
		/// before Init runs, switches the limit off in StartInterstitial.
		/// </summary>
		public float InterstitialDelay=-1;

		private static PRIDALINAdmanager instance = null;

		/// <summary>
		/// Created lazily on first access; the object is parented under PRIDALIN and kept across
		/// scene loads, so one manager serves the whole session.
		/// </summary>
		public static PRIDALINAdmanager Instance {
			get {
				if (instance == null) {
					GameObject go = new GameObject ("PRIDALINAdmanager");
					instance = go.AddComponent<PRIDALINAdmanager> ();
					PRIDALINHandling.MakeChildOfPRIDALIN (go.transform);
					DontDestroyOnLoad (go);
				}
				return instance;
			}
		}


		public float BannerHeightRatio;
		public float ScreenHeight;
		public float CameraViewPort;

		private static AndroidJavaObject m_BannerAdBridge;

		ViewportChangeTarget[] cameras;

		public OnShrinkView onShrinkView;
		public OnFullView onFullview;
		bool isAdRefreshed = false;

		/// <summary>
		/// Holds the last value passed to ShowAds. The banner-loaded listeners check it, so a
		/// banner that finishes loading while ads are meant to be hidden is not shown.
		/// </summary>
		private bool canShow = true;
		private int adWasVisible=-1;
		private bool isFirstRun=true;


		public OnInterstitialAdWillShow onInterstitialAdWillShow;
		public OnInterstitialAdClosed onInterstitialAdClosed;

		public static bool isAdOnScreen = false;

		public bool isTryingToLoadBanner;


		public bool IsInitDone {
			get {
				return m_IsInitDone;
			}
		}

		public string AdmobIDsToString ()
		{
			return BannerID + "\n\n" + IntertitialID;
		}

		private float m_lastListenerVolume;
		private bool m_IsAdRemoved;
		private bool m_IsTestDevice;

		private static GoogleMobileAdBanner m_AdBanner;
		private float m_lastImpressionTime;

		/// <summary>
		/// Set by the AdMob banner load and failure listeners. ShowAds, ShowBannerAd and
		/// OnApplicationPause read it to decide between the AdMob banner and the in-house fallback.
		/// </summary>
		public static bool IsAdmobBannerLoaded=false;
		bool isIntertitialLoaded = false;

		/// <summary>
		/// On resume, the banner is shown again only if ads are not removed, an AdMob banner has
		/// loaded, and the promotion reports its input as disabled.
		/// </summary>
		public void OnApplicationPause(bool paused){
			if (!paused && !IsAdRemoved && IsAdmobBannerLoaded) {
				if (PRIDALINPromotion.Instance.IsPromotionalInputDisabled == true) {
					ShowBannerAd ();
				}
			}
		}

		/// <summary>
		/// Only the first call does the full setup; later calls just replace the ad data and the
		/// interstitial delay.
		/// </summary>
		public void Init (BannerAdData bannerData, InterstitialAdData interstitialData)
		{
			bannerAdData = bannerData;
			this.interstitialData = interstitialData;
			// refreshRate is in milliseconds, so a value of 30000 gives a 30-second delay.
			InterstitialDelay = interstitialData.refreshRate * 0.001f /*seconds*/;
			// With negative infinity, Time.time minus this value is always greater than the delay,
			// so the first interstitial is never held back by the timer.
			m_lastImpressionTime = float.NegativeInfinity;



			// UnityAds returns before m_IsInitDone is set, so ShowAds and StartInterstitial stay
			// inactive for this type.
			if (bannerAdData.adType == BannerAdData.AdTypes.UnityAds) {
				return;
			}


			if (!m_IsInitDone) {
				if (PlayerPrefs.HasKey ("m_IsAdRemoved")) {
					string removeAds = PlayerPrefs.GetString ("m_IsAdRemoved");
					if (removeAds == "YES") {
						m_IsAdRemoved = true;
					}
				}

				m_IsInitDone = true;

				admobSettings = AdMobSettings.GetInstance ();


				PRIDALINHandling.MakeChildOfPRIDALIN (this.transform);

				// When ads were removed, setup stops here with m_IsInitDone already true. No
				// banner is created and no cameras are collected, so the viewport methods return
				// early.
				if (m_IsAdRemoved == true) {
					return;
				}

				DontDestroyOnLoad (this.gameObject);

				InitializeAll ();

				GetBannerSize ();

				cameras = FindObjectsOfType<ViewportChangeTarget> ();

				Debug.Log ("Number of cams to change from init: " + cameras.Length);

			}
		
		}

		/// <summary>
		/// If the native height call throws, the error is logged and ScreenHeight keeps its
		/// previous value, which starts at 0. For example, 600 maps to a ratio of 50.
		/// </summary>
		public void GetBannerSize ()
		{	
			try {
				ScreenHeight = AISIOS.GetHeightFromNative ();
			} catch (Exception e) {
				Debug.Log ("NATIVE EXCEPTION : " + e.Message);
			}

			if (ScreenHeight < 400) {
				BannerHeightRatio = 32;
			} else if (ScreenHeight > 400 && ScreenHeight < 740) {
				BannerHeightRatio = 50;
			} else if (ScreenHeight > 740) {
				BannerHeightRatio = 90;
			}

			// CameraViewPort is the banner height as a fraction of the screen. For example, a 100
			// px banner on a 1920 px screen gives about 0.052, and setShrinkedViewport lifts each
			// camera's rect by that much (or lowers it, for a top banner).
			float bannerHeight = BannerAdBridge.Call<float> ("GetSamrtBannerHeight");

			CameraViewPort = bannerHeight / Screen.height;
		}


		public static AndroidJavaObject BannerAdBridge {
			get {
				if (m_BannerAdBridge == null) {
					m_BannerAdBridge = new AndroidJavaObject ("com.ads.admobsize.GetBannerSize");
				}

				return m_BannerAdBridge;
			}

		}

		/// <summary>
		/// A new scene brings new cameras, so the list is rebuilt here and the banner is shown
		/// again. Any exception from the promotion lookup is logged and ignored.
		/// </summary>
		void OnLevelWasLoaded (int level)
		{
			
			cameras = FindObjectsOfType<ViewportChangeTarget> ();
			Debug.Log ("Number of cams to change: " + cameras.Length);
			try {
				if (PRIDALINPromotion.Instance.IsPromotionalInputDisabled == true) {
					ShowBannerAd ();
				}
			} catch (Exception e) {
				Debug.Log ("Ex : " + e.Message);
			}
		}

		/// <summary>
		/// Resets only rect.y, leaving each camera's height as it is, and then notifies onFullview
		/// listeners.
		/// </summary>
		public void setFullScreenViewport ()
		{
			if (cameras == null || cameras.Length == 0) {
				return;
			}
			for (int i = 0; i < cameras.Length; i++) {
				Camera camera = cameras [i].GetComponent<Camera> ();
				if (camera != null) {							
					Rect rect = camera.rect;
					rect.y = 0;													
					camera.rect = rect;
				}					
			}	
			if (onFullview != null) {
				onFullview ();
			}	
		}

		/// <summary>
		/// Reads admobSettings, so Init must have loaded it. The cameras array is filled only by
		/// Init and OnLevelWasLoaded.
		/// </summary>
		public void setShrinkedViewport ()
		{	
			if (cameras == null || cameras.Length == 0) {
				return;
			}
			for (int i = 0; i < cameras.Length; i++) {
				Camera camera = cameras [i].GetComponent<Camera> ();
				Debug.Log ("Changing : " + cameras [i].name);
				if (camera != null) {							
					Rect rect = camera.rect;
					// A top banner (location 1) lowers the view instead.
					rect.y = admobSettings.Android_BannerLocation == 1 ? -CameraViewPort : CameraViewPort;													
					camera.rect = rect;
				}					
			}		
			if (onShrinkView != null) {
				onShrinkView ();
			}		
		}


		void InitializeAll ()
		{
			Debug.Log ("InitializeAll Start");

			// When this is true, StartInterstitial skips its first call.
			isFirstRun = interstitialData.loadFirstTime;
			// With these types no AdMob banner is created and m_AdBanner stays null; ShowAds then
			// returns early, but for the in-house type.
			if (bannerAdData.adType == BannerAdData.AdTypes.UnityAds|| bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN) {
				return;
			}

			BannerID = admobSettings.Android_BannerID;
			IntertitialID = admobSettings.Android_IntertitialID;

			GoogleMobileAd.Init ();
			GoogleMobileAd.SetBannersUnitID (admobSettings.Android_BannerID, admobSettings.IOS_BannerID, " ");
			GoogleMobileAd.SetInterstisialsUnitID (admobSettings.Android_IntertitialID, admobSettings.IOS_IntertitialID, " ");




			string testDevices = PRIDALINAdMobConstants.AdMobTestDevices;

			// Any test device string longer than five characters marks this run as a test device,
			// which selects the listener branch below.
			if (testDevices.Length > 5) {
				m_IsTestDevice = true;
				GoogleMobileAd.AddTestDevice (testDevices);
			}
			TextAnchor bannerLocation = TextAnchor.LowerCenter;

			if (admobSettings.Android_BannerLocation == 1) {
				bannerLocation = TextAnchor.UpperCenter;
			}

			// The interstitial is preloaded here, and isIntertitialLoaded tracks its state for
			// StartInterstitial.
			if (m_IsAdRemoved == false) {						
				GoogleMobileAd.LoadInterstitialAd();
				GoogleMobileAd.addEventListener("on_interstitial_ad_failed_loading", delegate(UnionAssets.FLE.CEvent e) {
					isIntertitialLoaded = false;
				});
				GoogleMobileAd.addEventListener("on_interstitial_ad_loaded", delegate(UnionAssets.FLE.CEvent e) {
					isIntertitialLoaded = true;
				});
				// Restores the volume saved in StartInterstitial, preloads the next interstitial
				// and restarts the delay clock.
				GoogleMobileAd.addEventListener("on_interstitial_ad_closed", delegate(UnionAssets.FLE.CEvent e) {
					AudioListener.volume = m_lastListenerVolume;
					GoogleMobileAd.LoadInterstitialAd();
					measureTimeFromHere();

				});

			}


			m_AdBanner = GoogleMobileAd.CreateAdBanner (bannerLocation, GADBannerSize.SMART_BANNER);
			m_AdBanner.ForceRefresh ();

			if (m_IsTestDevice == true) {
				// The banner never shows on its own. The loaded listener decides, using
				// m_IsAdRemoved and canShow, and shrinks the cameras to match.
				m_AdBanner.ShowOnLoad = false;
				m_AdBanner.addEventListener ("on_banner_ad_loaded", delegate(UnionAssets.FLE.CEvent e) {
					

					Debug.Log ("GOOGLE BANNER AD LOADED SUCCESSFully");
					IsAdmobBannerLoaded = true;
					isTryingToLoadBanner = false;
					if (m_IsAdRemoved == false && canShow) {
						Debug.Log ("Google BANNER AD SHOW HERE");
						m_AdBanner.Show ();

						setShrinkedViewport ();

						if (bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN || bannerAdData.adType == BannerAdData.AdTypes.Both)
							PRIDALINBannerAd.Instance.ShowPRIDALINBanner (false);
					}
				});
				// On failure, the Both and in-house types fall back to the PRIDALIN banner with a
				// shrunk viewport; other types get the full view.
				m_AdBanner.addEventListener ("on_banner_ad_failed_loading", delegate(UnionAssets.FLE.CEvent e) {
					Debug.Log ("Test Banner loading failed");
					IsAdmobBannerLoaded = false;
					m_AdBanner.Hide ();
					isTryingToLoadBanner = false;

					if (bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN || bannerAdData.adType == BannerAdData.AdTypes.Both) {
						PRIDALINBannerAd.Instance.ShowPRIDALINBanner (true);
						setShrinkedViewport ();
					} else {
						setFullScreenViewport ();
					}
				});
			} else { // live ad show 
				m_AdBanner.ShowOnLoad = false;
				m_AdBanner.addEventListener ("on_banner_ad_loaded", delegate(UnionAssets.FLE.CEvent e) {
					IsAdmobBannerLoaded = true;

					Debug.Log ("goolge banner ad loaded successfully");
					isTryingToLoadBanner = false;

					if (m_IsAdRemoved == false && canShow) {
						Debug.Log ("google banner ad Show here");
						m_AdBanner.Show ();
						setShrinkedViewport ();

						if (bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN || bannerAdData.adType == BannerAdData.AdTypes.Both)
							PRIDALINBannerAd.Instance.ShowPRIDALINBanner (false);
					}
				});
				m_AdBanner.addEventListener ("on_banner_ad_failed_loading", delegate(UnionAssets.FLE.CEvent e) {
					Debug.Log ("Live Banner loading failed");
					IsAdmobBannerLoaded = false;
					m_AdBanner.Hide ();
					isTryingToLoadBanner = false;

					setFullScreenViewport ();

					if (bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN || bannerAdData.adType == BannerAdData.AdTypes.Both) {
						PRIDALINBannerAd.Instance.ShowPRIDALINBanner (true);
						setShrinkedViewport ();
					}
				});
			}
			Debug.Log ("InitializeAll complete");
		}



		/// <summary>
		/// Persists the flag so the next Init returns before any AdMob setup. It does not hide a
		/// banner that is already on screen.
		/// </summary>
		public void SetAdIsRemoved ()
		{
			m_IsAdRemoved = true;
			PlayerPrefs.SetString ("m_IsAdRemoved", "YES");
			PlayerPrefs.Save ();
		}

		public bool IsAdRemoved {
			get {
				return m_IsAdRemoved;
			}
		}

		public void measureTimeFromHere ()
		{
			m_lastImpressionTime = Time.time;
		}

		/// <summary>
		/// canShow and ShowOnLoad are updated even when the method then returns early, so a banner
		/// that loads later follows the latest request.
		/// </summary>
		public void ShowAds (bool show)
		{
			canShow = show;
			if(m_AdBanner !=null)
			m_AdBanner.ShowOnLoad=show;
			// && binds tighter than ||, so with init done, a null banner stops here unless the
			// type is the in-house one.
			if (m_IsInitDone==false || m_AdBanner == null && bannerAdData.adType != BannerAdData.AdTypes.IncentPRIDALIN) {				
				return;
			}


			if (show == true) {
				if (bannerAdData.adType != BannerAdData.AdTypes.IncentPRIDALIN && m_IsAdRemoved == false && IsAdmobBannerLoaded == true) {
					setShrinkedViewport ();
					m_AdBanner.Show ();
				} else if (bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN || bannerAdData.adType == BannerAdData.AdTypes.Both) {
					if (m_IsAdRemoved == false && PRIDALINBannerAd.Instance.readyToShow == true) {
						setShrinkedViewport ();
						PRIDALINBannerAd.Instance.ShowPRIDALINBanner (true);
					}
				}
			} else {			
				if (m_AdBanner != null)
				m_AdBanner.Hide ();	
				setFullScreenViewport ();
				PRIDALINBannerAd.Instance.ShowPRIDALINBanner (false);
			}
		}

		/// <summary>
		/// Requires the banner that InitializeAll creates. The load listeners then report the
		/// result.
		/// </summary>
		public void tryLoadAdmobBanner(){
			m_AdBanner.Refresh ();
			isTryingToLoadBanner = false;
		}

		/// <summary>
		/// AdmobOnly and Both prefer a loaded AdMob banner and hide the in-house one; Both falls
		/// back to the in-house banner when AdMob has not loaded. IncentPRIDALIN goes straight to
		/// the in-house banner.
		/// </summary>
		public void ShowBannerAd ()
		{
			Debug.Log ("showing banner");
			if (IsAdRemoved == true) {
				return;
			}

			if (bannerAdData.adType == BannerAdData.AdTypes.AdmobOnly || bannerAdData.adType == BannerAdData.AdTypes.Both) {
				if (IsAdmobBannerLoaded == true) {
					m_AdBanner.Show ();
					setShrinkedViewport ();
					PRIDALINBannerAd.Instance.ShowPRIDALINBanner (false);
				} else if (bannerAdData.adType == BannerAdData.AdTypes.Both) {
					setShrinkedViewport ();
					PRIDALINBannerAd.Instance.ShowPRIDALINBanner (true);
				}
			} else if (bannerAdData.adType == BannerAdData.AdTypes.IncentPRIDALIN || bannerAdData.adType == BannerAdData.AdTypes.Both) {
				setShrinkedViewport ();
				PRIDALINBannerAd.Instance.ShowPRIDALINBanner (true);
			}
		}

		/// <summary>
		/// The viewport is reset before hiding, and the in-house banner is hidden only if it is
		/// visible.
		/// </summary>
		public void HideBannerAd ()
		{
			Debug.Log ("hiding banner");
			setFullScreenViewport ();
			if (m_AdBanner != null) {
				m_AdBanner.Hide ();	
			}
			if (PRIDALINBannerAd.Instance.isVisible) {
				PRIDALINBannerAd.Instance.ShowPRIDALINBanner (false);
			}


		}

		public void ShowInterstitial ()
		{
			StartInterstitial ();	
		}

		/// <summary>
		/// The call sequence is: skip the first call when isFirstRun is set, then require init done
		/// and ads not removed, then check the delay.
		/// </summary>
		public void StartInterstitial ()
		{
			if (isFirstRun == true) {
				isFirstRun = false;
				return;
			}
			if (m_IsInitDone == true && m_IsAdRemoved == false) {
				Debug.Log ("Admob Interstitial Loaded:"+isIntertitialLoaded);
				// For example, with a delay of 30 and the last impression at 100, a call at 120
				// gives 20, so nothing is shown.
				if (InterstitialDelay < 0 || (Time.time - m_lastImpressionTime > InterstitialDelay)) {					
					if (isIntertitialLoaded == true) {

							// Audio is muted while the interstitial is up. The closed listener
							// restores this saved volume.
							m_lastListenerVolume = AudioListener.volume;

							AudioListener.volume = 0;
							isIntertitialLoaded = false;

							GoogleMobileAd.ShowInterstitialAd ();

					} else if (interstitialData.AdType == InterstitialAdData.AdTypes.IncentPRIDALIN || interstitialData.AdType == InterstitialAdData.AdTypes.Both) {
						// The fallback to the in-house interstitial hides the banner and disables
						// the more button's collider. The delay clock is not restarted here.
						PRIDALINInterstitialAd.Instance.ShowPRIDALINInterstitial();
						HideBannerAd ();
						MoreButtonManager.instance.collider.enabled = false;
					}
				}
			}
		}

		bool m_isLevelScreen ;

		/// <summary>
		/// Together with LevelScreenWillClose, this marks in m_isLevelScreen whether a level screen
		/// is open.
		/// </summary>
		public void LevelScreenWillLoad(){
			m_isLevelScreen = true;
		}

		public void LevelScreenWillClose(){
			m_isLevelScreen = false;
		}
	}
}
