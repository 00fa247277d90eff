/*
 * Holds which kind of banner ad to show as one serializable setting.
 */
using System;

namespace PRIDALIN.Ads
{
	[Serializable]
	public class BannerAdData
	{
		public enum AdTypes
		{
			AdmobOnly,
			UnityAds,
			IncentPRIDALIN,
			Both
		}

		public AdTypes adType;
	}
}
