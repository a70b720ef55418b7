// Stand-in for the Heyzap ads SDK's interstitial: no ad network here; it prints what it shows.
using UnityEngine;

namespace Heyzap
{
    /// <summary>
    /// One fetched interstitial at a time; showing it uses it up, and the player closes it at once.
    /// </summary>
    public static class HZInterstitialAd
    {
        /// <summary>Told each change of the ad's state ("show", "hide", "failed") with the ad's tag.</summary>
        public delegate void AdDisplayListener(string state, string tag);

        public static AdDisplayListener adDisplayListener;

        private static bool available;

        public static void Fetch()
        {
            available = true;
            Engine.Print("Heyzap: interstitial fetched");
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            if (!available)
            {
                Engine.Print("Heyzap: no interstitial fetched; nothing shown");
                Tell("failed");
                return;
            }
            available = false;
            Engine.Print("Heyzap: interstitial shown");
            Tell("show");
            Engine.Print("Heyzap: interstitial closed");
            Tell("hide");
        }

        private static void Tell(string state)
        {
            if (adDisplayListener != null)
            {
                adDisplayListener(state, "");
            }
        }
    }
}
