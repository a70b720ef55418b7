// Stand-in for the Heyzap ads SDK's banner: no ad network here; it prints what it shows.
using UnityEngine;

namespace Heyzap
{
    /// <summary>
    /// Shows and hides the Heyzap banner by printing it.
    /// </summary>
    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            string position = options == null || options.Position == null ? "bottom" : options.Position;
            Engine.Print("Heyzap: banner shown at " + position);
        }

        public static void Hide()
        {
            Engine.Print("Heyzap: banner hidden");
        }
    }
}
