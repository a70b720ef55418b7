/*
 * Reports screen views to Google Analytics and starts a Flurry session with debug logging switched
 * on. Report remembers the last reported screen name, and the public constants are the screen
 * names that callers such as Manage pass to it.
 */
using UnityEngine;
using Analytics;

public class CAnalytics : MonoBehaviour
{
    public const string MORE_GAME_SCENE = "Swiperoo - More Games";
    public const string MENU_SCENE = "Swiperoo - Menu";
    public const string GAME_OVER_SCENE = "Swiperoo - Game Over";
    public const string GAME_PLAY_SCENE = "Swiperoo - Game Play";    
    public const string PAUSE_SCENE = "Swiperoo - Pause Menu";
    public const string LANGUAGE_SCENE = "Swiperoo - Language";
    public const string STAT_SCENE = "Swiperoo - Stat Scene";
    public const string REVIVAL_SCENE = "Swiperoo - Revival Game Play";

    private static string sceneName;

    private string FLURRY_IOS_API_KEY = "YOUR_FLURRY_IOS_API_KEY";
    private string FLURRY_ANDROID_API_KEY = "YOUR_FLURRY_ANDROID_API_KEY";
    
    public static void Report(string sceneName)
    {
        CAnalytics.sceneName = sceneName;
		// The screen is logged only when a GoogleAnalyticsV3 instance exists in the scene, so
		// reporting before one is created does nothing apart from storing the name.
		if(GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen(sceneName);
        }
    }

    /// <summary>
    /// The session is started before the user ID and the first event are logged.
    /// </summary>
    void Start()
    {
        FlurryAndroid.SetLogEnabled(true);
        FlurryIOS.SetDebugLogEnabled(true);
        Flurry.Instance.StartSession(FLURRY_IOS_API_KEY, FLURRY_ANDROID_API_KEY);
        Flurry.Instance.LogUserID("User");
        Flurry.Instance.LogEvent("Started");
    }
}
