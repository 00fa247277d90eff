using UnityEngine;

namespace PRIDALIN.Ads
{
	// The in-house banner: the Renderer on its own object, shown in place of the AdMob banner. It lives
	// in the first scene and is kept across loads.
	public class PRIDALINBannerAd : PRIDALINSingleton<PRIDALINBannerAd>
	{
		public bool isVisible;

		void Awake ()
		{
			PRIDALINHandling.MakeChildOfPRIDALIN (transform);
			SetDontDestroyOnLoad ();
		}

		public bool readyToShow {
			get {
				Renderer bannerRenderer = GetComponent<Renderer> ();
				return bannerRenderer != null && bannerRenderer.sharedMaterial != null && bannerRenderer.sharedMaterial.mainTexture != null;
			}
		}

		public void ShowPRIDALINBanner (bool show)
		{
			Renderer bannerRenderer = GetComponent<Renderer> ();
			if (bannerRenderer != null) {
				bannerRenderer.enabled = show;
			}
			isVisible = show;
		}
	}
}
