// Stand-in for Google Play Games: a local player signs in unless the service is made unreachable (the
// player's `network off` command or a test's call); scores and achievement progress are kept per board and id.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>The Play Games social platform.</summary>
    public class PlayGamesPlatform : Local
    {
        // Made at first use, so a fresh start (whose statics go back to their values at load) is signed out.
        private static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        /// <summary>False when the service can't be reached: sign-in fails.</summary>
        public static bool reachable = true;

        protected override string Name => "Play Games";
        protected override bool Reachable => reachable;

        /// <summary>Makes Play Games the Social platform.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }
    }
}
