// Stand-in for the Google Mobile Ads SDK's banner client interface.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// What a platform's banner client does for a <see cref="BannerView"/>.
    /// </summary>
    public interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();
    }
}
