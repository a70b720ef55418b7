// Stand-in for the Google Mobile Ads SDK's listener interface: how a client reports ad events to its ad.
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Receives the events of one ad from its client.
    /// </summary>
    public interface IAdListener
    {
        void FireAdFailedToLoad(string message);

        void FireAdClosed();
    }
}
