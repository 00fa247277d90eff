/*
 * Starts the ad manager singleton with the banner and interstitial data set in the inspector, at
 * most once per app run, because the static IsInitCompleted flag lasts across scene loads.
 */
using UnityEngine;


public class InitTheAds : MonoBehaviour
{

    public static bool IsInitCompleted = false;
    public PRIDALIN.Ads.BannerAdData bannerAdData = new PRIDALIN.Ads.BannerAdData();
    public PRIDALIN.Ads.InterstitialAdData interstitialAdData = new PRIDALIN.Ads.InterstitialAdData();

    void Awake()
    { 
    }

    void Start()
    {
        if (!IsInitCompleted)
        {
            PRIDALIN.Ads.PRIDALINAdmanager.Instance.Init(bannerAdData, interstitialAdData);
            IsInitCompleted = true;
        }
    }

}
