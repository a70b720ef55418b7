// Stand-in for the Google Mobile Ads SDK's Android banner client: no ad network here; it prints what it shows.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    /// <summary>
    /// Banner client that loads from <see cref="AdNetwork"/> and prints the banner it shows or hides.
    /// </summary>
    public class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private readonly IAdListener listener;
        private string adUnitId;
        private AdPosition position;
        private bool loaded;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
            Engine.Print("GoogleMobileAds: banner " + adUnitId + " created (" + adSize + ", " + position + ")");
        }

        public void LoadAd(AdRequest request)
        {
            if (AdNetwork.Load("banner " + adUnitId, listener))
            {
                loaded = true;
            }
        }

        public void ShowBannerView()
        {
            if (loaded)
            {
                Engine.Print("GoogleMobileAds: banner shown at " + position.ToString().ToLowerInvariant());
            }
            else
            {
                Engine.Print("GoogleMobileAds: banner has no ad to show");
            }
        }

        public void HideBannerView()
        {
            Engine.Print("GoogleMobileAds: banner hidden");
        }
    }
}
