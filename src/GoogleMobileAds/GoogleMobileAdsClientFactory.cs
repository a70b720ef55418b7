#region

using GoogleMobileAds.Android;
using GoogleMobileAds.Common;

#endregion

namespace GoogleMobileAds
{
    /// <summary>
    /// Factory that produces the clients used for making ad requests.
    /// </summary>
    internal class GoogleMobileAdsClientFactory
    {
        /// <summary>
        /// Builds an instance of a banner client.
        /// </summary>
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            // Always returns the Android client, whatever the platform. The listener receives the
            // banner's ad events.
            return new AndroidBannerClient(listener);
        }

        /// <summary>
        /// Builds an instance of an InterstitialAdClient.
        /// </summary>
        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            // Likewise, this always returns the Android interstitial client, bound to the given
            // listener.
            return new AndroidInterstitialClient(listener);
        }

       }
}
