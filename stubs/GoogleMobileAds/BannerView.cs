// Stand-in for the Google Mobile Ads SDK's banner view: it drives its client and raises the client's events.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner ad, shown and hidden through the client the factory gives it.
    /// </summary>
    public class BannerView : IAdListener
    {
        private readonly IGoogleMobileAdsBannerClient client;

        public event EventHandler<EventArgs> AdLoaded;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }

        void IAdListener.FireAdLoaded()
        {
            if (AdLoaded != null)
            {
                AdLoaded(this, EventArgs.Empty);
            }
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            if (AdFailedToLoad != null)
            {
                AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
            }
        }

        void IAdListener.FireAdOpened()
        {
        }

        void IAdListener.FireAdClosed()
        {
        }
    }
}
