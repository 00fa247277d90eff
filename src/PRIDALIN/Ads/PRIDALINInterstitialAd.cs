using UnityEngine;

namespace PRIDALIN.Ads
{
	// The in-house interstitial: the Renderer on its own object, shown over the game.
	public class PRIDALINInterstitialAd : PRIDALINSingleton<PRIDALINInterstitialAd>
	{
		public void ShowPRIDALINInterstitial ()
		{
			Renderer interstitialRenderer = GetComponent<Renderer> ();
			if (interstitialRenderer != null) {
				interstitialRenderer.enabled = true;
			}
		}
	}
}
