// Stand-in for the Flurry analytics SDK: nothing is sent; it prints what it records.
using UnityEngine;

namespace Analytics
{
    /// <summary>
    /// Records a session, the user id and events by printing them.
    /// </summary>
    public class Flurry
    {
        private static Flurry instance;

        private Flurry()
        {
        }

        public static Flurry Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Flurry();
                }
                return instance;
            }
        }

        public void StartSession(string iosApiKey, string androidApiKey)
        {
#if UNITY_ANDROID
            string apiKey = androidApiKey;
#else
            string apiKey = iosApiKey;
#endif
            Engine.Print("Flurry: session started with key " + apiKey);
        }

        public void LogUserID(string userId)
        {
            Engine.Print("Flurry: user id " + userId);
        }

        public void LogEvent(string eventName)
        {
            Engine.Print("Flurry: event " + eventName);
        }
    }
}
