// Stand-in for the Vungle video ads SDK: no ad network here; it prints the video it plays.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Once initialised it always has a video; playing one raises <see cref="onAdFinishedEvent"/>.
/// </summary>
public static class Vungle
{
    /// <summary>Whether the player watches the video to the end (else closes it early).</summary>
    public static bool WatchToEnd = true;

    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    private static bool initialised;

    public static void init(string androidAppId, string iosAppId)
    {
#if UNITY_ANDROID
        string appId = androidAppId;
#else
        string appId = iosAppId;
#endif
        initialised = true;
        Engine.Print("Vungle: initialised for app " + appId);
    }

    public static bool isAdvertAvailable()
    {
        return initialised;
    }

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        if (!initialised)
        {
            Engine.Print("Vungle: not initialised; no video played");
            return;
        }
        object incentivized;
        bool rewarded = options != null && options.TryGetValue("incentivized", out incentivized) && Equals(incentivized, true);
        Engine.Print("Vungle: " + (rewarded ? "rewarded " : "") + "video plays");
        if (!WatchToEnd)
        {
            object title, text;
            if (rewarded && options.TryGetValue("alertTitle", out title) && options.TryGetValue("alertText", out text))
            {
                Engine.Print("Vungle: close-early alert \"" + title + "\": " + text);
            }
            Engine.Print("Vungle: video closed early");
        }
        else
        {
            Engine.Print("Vungle: video watched to the end");
        }
        if (onAdFinishedEvent != null)
        {
            onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = WatchToEnd });
        }
    }
}
