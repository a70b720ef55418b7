// Stand-in for the Google Analytics v3 plug-in: nothing is sent; it prints the screens it logs.
using UnityEngine;

/// <summary>
/// The one Google Analytics object, kept across scene loads; a later duplicate destroys itself.
/// </summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void LogScreen(string title)
    {
        Engine.Print("GoogleAnalytics: screen " + title);
    }
}
