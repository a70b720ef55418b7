// Stand-in for the phone's share sheet: nothing leaves the device; it prints what is shared.
using UnityEngine;

namespace FrispSocial
{
    /// <summary>
    /// Prints what would be shared.
    /// </summary>
    internal static class ShareSheet
    {
        internal static void Share(string title, string message, string file)
        {
            Engine.Print("FrispSocial: shared \"" + title + "\" \"" + message + "\" with " + file);
        }
    }
}
