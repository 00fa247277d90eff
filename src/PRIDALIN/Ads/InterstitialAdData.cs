using System;

namespace PRIDALIN.Ads
{
	[Serializable]
	public class InterstitialAdData
	{
		public enum AdTypes
		{
			AdmobOnly,
			UnityAds,
			IncentPRIDALIN,
			Both
		}

		// Milliseconds between interstitials; a negative rate turns the throttling off.
		public int refreshRate;
		// When set, the first interstitial request of a run shows nothing.
		public bool loadFirstTime;
		public AdTypes AdType;
	}
}
