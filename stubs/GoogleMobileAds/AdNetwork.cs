// Stand-in for the ad network behind the Google Mobile Ads SDK: a switch saying whether it has an ad to give.
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The ad network the clients ask for ads: it fills every request unless a test turns <see cref="Fill"/> off.
    /// </summary>
    public static class AdNetwork
    {
        /// <summary>Whether ad requests are filled; when false they fail with "No fill".</summary>
        public static bool Fill = true;

        /// <summary>Asks for an ad: prints whether it was filled, tells the listener when it was not, and returns it.</summary>
        public static bool Load(string ad, IAdListener listener)
        {
            bool filled = Fill;
            Engine.Print("GoogleMobileAds: " + ad + (filled ? " loaded" : " failed to load: No fill"));
            if (!filled)
            {
                listener.FireAdFailedToLoad("No fill");
            }
            return filled;
        }
    }
}
