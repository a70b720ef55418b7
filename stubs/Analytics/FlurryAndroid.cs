// Stand-in for the Flurry analytics SDK's Android settings: it prints what it records.
using UnityEngine;

namespace Analytics
{
    /// <summary>
    /// The Android Flurry settings.
    /// </summary>
    public static class FlurryAndroid
    {
        public static void SetLogEnabled(bool enabled)
        {
            Engine.Print("FlurryAndroid: logging " + (enabled ? "on" : "off"));
        }
    }
}
