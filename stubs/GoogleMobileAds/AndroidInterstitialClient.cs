// Stand-in for the Google Mobile Ads SDK's Android interstitial client: no ad network here; it prints what it shows.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    /// <summary>
    /// Interstitial client that loads from <see cref="AdNetwork"/>; a shown ad is closed by the player at once.
    /// </summary>
    public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private string adUnitId;
        private bool loaded;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Engine.Print("GoogleMobileAds: interstitial " + adUnitId + " created");
        }

        public void LoadAd(AdRequest request)
        {
            if (AdNetwork.Load("interstitial " + adUnitId, listener))
            {
                loaded = true;
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (!loaded)
            {
                Engine.Print("GoogleMobileAds: interstitial " + adUnitId + " is not loaded; nothing shown");
                return;
            }
            loaded = false;
            Engine.Print("GoogleMobileAds: interstitial " + adUnitId + " shown");
            Engine.Print("GoogleMobileAds: interstitial " + adUnitId + " closed");
            listener.FireAdClosed();
        }

        public void DestroyInterstitialAd()
        {
            loaded = false;
            Engine.Print("GoogleMobileAds: interstitial " + adUnitId + " destroyed");
        }
    }
}
