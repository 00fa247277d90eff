using UnityEngine;

namespace PRIDALIN.Ads
{
	// The in-house interstitial: the Renderer and collider on its own object, shown over the game; the
	// scene keeps both off while it is not shown. It lives in the first scene and is kept across loads.
	public class PRIDALINInterstitialAd : PRIDALINSingleton<PRIDALINInterstitialAd>
	{
		void Awake ()
		{
			PRIDALINHandling.MakeChildOfPRIDALIN (transform);
			SetDontDestroyOnLoad ();
		}

		public void ShowPRIDALINInterstitial ()
		{
			SetShown (true);
		}

		// A tap on it closes it and, as the AdMob interstitial's closed handler does, restarts the delay.
		void OnMouseUpAsButton ()
		{
			SetShown (false);
			MoreButtonManager.instance.collider.enabled = true;
			PRIDALINAdmanager.Instance.ShowBannerAd ();
			PRIDALINAdmanager.Instance.measureTimeFromHere ();
		}

		void SetShown (bool shown)
		{
			GetComponent<Renderer> ().enabled = shown;
			GetComponent<Collider> ().enabled = shown;
		}
	}
}
