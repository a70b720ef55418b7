// Stand-in for the Flurry analytics SDK's iOS settings: it prints what it records.
using UnityEngine;

namespace Analytics
{
    /// <summary>
    /// The iOS Flurry settings.
    /// </summary>
    public static class FlurryIOS
    {
        public static void SetDebugLogEnabled(bool enabled)
        {
            Engine.Print("FlurryIOS: debug logging " + (enabled ? "on" : "off"));
        }
    }
}
