/*
 * Holds the AdMob unit IDs and banner location for each platform, and loads them from a Resources
 * text asset. The asset's text goes through two DecodeBase64String passes and is then deserialized
 * as JSON.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;

namespace PRIDALIN.Ads
{
	[System.Serializable]
	public class AdMobSettings
	{

		public const string pathOfAdDataEditor = "Assets/PRIDALIN/_IMP_/Ads/Resources/AdMobSettings.txt";
		public  const string pathOfAdData = "AdMobSettings";

		public int IOS_BannerLocation;
		public int Android_BannerLocation;

		public string IOS_BannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		public string IOS_IntertitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		public string Android_BannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		public string Android_IntertitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

		public static AdMobSettings GetInstance ()
		{
			// pathOfAdData is a Resources path with no extension. If no such asset exists, a
			// default instance built from the field initializers is returned instead.
			TextAsset settingsAsset = Resources.Load<TextAsset> (pathOfAdData);
			if (settingsAsset) {				
				return JsonConvert.DeserializeObject <AdMobSettings> (settingsAsset.text.DecodeBase64String().DecodeBase64String());
			} else {
				return new AdMobSettings ();
			}
		}
	}
}
