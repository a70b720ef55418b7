// Stand-in for the Heyzap ads SDK: no ad network here; it prints what it shows.
using UnityEngine;

namespace Heyzap
{
    /// <summary>
    /// Starts the SDK; unless automatic fetching is turned off, an interstitial is fetched at once.
    /// </summary>
    public static class HeyzapAds
    {
        public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;

        public static void Start(string publisherId, int flags)
        {
            Engine.Print("Heyzap: started for publisher " + publisherId);
            if ((flags & FLAG_DISABLE_AUTOMATIC_FETCHING) == 0)
            {
                HZInterstitialAd.Fetch();
            }
        }
    }
}
