// Stand-in for the Google Play Games plug-in's argument checks.
using System;

namespace GooglePlayGames.OurUtils
{
    /// <summary>
    /// Argument checks.
    /// </summary>
    public static class Misc
    {
        /// <summary>Throws ArgumentNullException for null; otherwise returns the value.</summary>
        public static T CheckNotNull<T>(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            return value;
        }
    }
}
