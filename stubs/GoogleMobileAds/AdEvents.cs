// Stand-in for the events the Google Mobile Ads SDK's ads raise: what their client reports, handed on.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The listener a banner or interstitial gives its client: each report becomes the ad's event.
    /// </summary>
    public abstract class AdEvents : IAdListener
    {
        public event EventHandler<EventArgs> AdClosed;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        void IAdListener.FireAdFailedToLoad(string message)
        {
            AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdClosed()
        {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
