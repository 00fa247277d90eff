// Scene 0, "First": the objects that the game keeps across scene loads (InitTheAds, the ads'
// start; the promotion with its alert data and more-button texture; the start alert with its own
// camera; the in-house banner and interstitial), and the splash, whose end loads the home screen.
using PRIDALIN.Ads;
using PRIDALIN.Promotion;
using UnityEngine;
using static Scenes;

public static class First
{
	// Plays the part of the splash animation's end event, which calls NewSplash.LoadNextLevel.
	public class SplashEnd : MonoBehaviour
	{
		void Start ()
		{
			Invoke ("End", 2f);
		}

		void End ()
		{
			SendMessage ("LoadNextLevel", 0);
		}
	}

	public static void Build ()
	{
		MainCamera ();
		var ads = O ("InitTheAds", null, 0, 0, 0).AddComponent<InitTheAds> ();
		ads.bannerAdData.adType = BannerAdData.AdTypes.IncentPRIDALIN;
		ads.interstitialAdData = new InterstitialAdData { AdType = InterstitialAdData.AdTypes.IncentPRIDALIN, refreshRate = 30000 };

		var promotion = O ("PRIDALINPromotion", null, 0, 0, 0).AddComponent<PRIDALINPromotion> ();
		promotion.alertData = new AlertData {
			url = "market://details?id=example.zombietown", gameName = "Zombie Town",
			backGroundMessage = "Free this week. Get it now", buttonYesText = "Yes", buttonNoText = "No",
			headerTextColor = Color.white, buttonTextColor = Color.white, headerColor = Color.red,
			buttonColor = Color.red, backGroundColor = Color.white, backGroundTextColor = Color.black
		};
		promotion.moreBtnTexture = new Texture2D (128, 64) { name = "MoreGames" };

		// The start alert lies away from the game's screens and is seen through its own camera.
		GameObject root = O ("PRIDALINStartAlert", null, 100, 0, 0);
		var alert = root.AddComponent<PRIDALINStartAlert> ();
		alert.ThisCamera = O ("Camera", root, 0, 0, -10).AddComponent<Camera> ();
		alert.ThisCamera.depth = 1;
		GameObject common = O ("CommonParent", root, 0, 0, -1.651632f);
		alert.CommonParent = common.transform;
		alert.Title = Label ("PRIDALINStartAlert_Title_Text", common, 0, 3, -0.1f);
		alert.Message = Label ("PRIDALINStartAlert_Message", common, 0, 1, -0.1f);
		alert.TitleRenderer = Plate ("PRIDALINStartAlert_UpperPanel", common, 0, 3, 0);
		alert.MainBGRenderer = Plate ("PRIDALINStartAlert_BG", common, 0, 0, 0.5f);
		GameObject buttons = O ("Btns", common, 0, -2, 0);
		alert.ButtonRenderer = Plate ("PRIDALINStartAlert_No_Btn", buttons, -2, 0, 0, true);
		alert.No = Label ("Label_Text", alert.ButtonRenderer.gameObject, 0, 0, -0.6f);
		Renderer yes = Plate ("PRIDALINStartAlert_Yes_Btn", buttons, 2, 0, 0, true);
		yes.sharedMaterial = alert.ButtonRenderer.sharedMaterial;
		alert.Yes = Label ("Label_Text", yes.gameObject, 0, 0, -0.6f);
		Screens.Add (root);

		// The in-house banner, off until shown.
		Renderer banner = Plate ("PRIDALINBanner", null, 0, -4.5f, -8);
		banner.sharedMaterial.mainTexture = new Texture2D (320, 50) { name = "Banner" };
		banner.enabled = false;
		banner.gameObject.AddComponent<PRIDALINBannerAd> ();

		// The in-house interstitial covers the view of the screens' cameras while it shows.
		GameObject interstitial = O ("PRIDALINInterstitial", null, 0, 0, -8, true);
		interstitial.transform.localScale = new Vector3 (12, 7, 0.1f);
		interstitial.GetComponent<Renderer> ().enabled = interstitial.GetComponent<Collider> ().enabled = false;
		interstitial.AddComponent<PRIDALINInterstitialAd> ();

		var splash = O ("Splash", null, 0, 0, 0).AddComponent<NewSplash> ();
		splash.progressText = Label ("Loading", null, 0, -4, 0);
		splash.MusicBtn = O ("Music", null, 0, 0, 0);
		splash.gameObject.AddComponent<SplashEnd> ();
	}
}
