// Stand-in for the AppLovin SDK: no ad network here; it prints the rewarded video it plays.
using UnityEngine;

/// <summary>
/// One rewarded video at a time; playing it uses it up and sends the outcome to the listener object.
/// </summary>
public static class AppLovin
{
    /// <summary>Whether the player watches the video to the end (else closes it early).</summary>
    public static bool WatchToEnd = true;

    private static string listenerName;
    private static bool videoReady;

    public static void SetSdkKey(string sdkKey)
    {
        Engine.Print("AppLovin: SDK key " + sdkKey);
    }

    public static void InitializeSdk()
    {
        Engine.Print("AppLovin: SDK initialised");
    }

    public static void LoadRewardedInterstitial()
    {
        videoReady = true;
        Engine.Print("AppLovin: rewarded video loaded");
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listenerName = gameObjectName;
    }

    public static bool IsIncentInterstitialReady()
    {
        return videoReady;
    }

    public static void ShowRewardedInterstitial()
    {
        if (!videoReady)
        {
            Engine.Print("AppLovin: no rewarded video loaded; nothing played");
            return;
        }
        videoReady = false;
        Engine.Print(WatchToEnd ? "AppLovin: rewarded video plays to the end" : "AppLovin: rewarded video plays and is closed early");
        Send("VIDEOSTOPPED");
        Send(WatchToEnd ? "REWARDAPPROVED" : "USERCLOSEDEARLY");
        Send("HIDDENREWARDED");
    }

    private static void Send(string ev)
    {
        GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
        if (listener == null)
        {
            Engine.Print("AppLovin: no listener object for " + ev);
            return;
        }
        listener.SendMessage("onAppLovinEventReceived", ev);
    }
}
