// Stand-in for the Google Mobile Ads SDK's interstitial client interface.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// What a platform's interstitial client does for an <see cref="InterstitialAd"/>.
    /// </summary>
    public interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitialAd();
    }
}
