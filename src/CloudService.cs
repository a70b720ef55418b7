/*
 * Links the game to Google Play Games through Unity's Social API. Start activates the platform,
 * signs in again if PlayerPrefs records an earlier successful login, and maps score milestones to
 * achievement ids. Update unlocks the achievement whose key equals GlobalData.score. Score and
 * unlock reports are sent only while the local user is authenticated.
 */
using GooglePlayGames;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CloudService : MonoBehaviour {

    private const string IS_LOGGED_IN = "CS_IS_LOGGED_IN";
    /// <summary>
    /// Keys are exact scores and Update matches them by equality, so a score that jumps past a key,
    /// for example from 9 to 11, never unlocks the 10 achievement.
    /// </summary>
    public Dictionary<int, string> achievementMilestone = new Dictionary<int, string>();

    private void Start() {
        Init();
    }

    private void Init() {
        CheckLogin();
        PlayGamesPlatform.Activate();
        achievementMilestone.Add(10, "YOUR_ACHIEVEMENT_10_ID");
        achievementMilestone.Add(25, "YOUR_ACHIEVEMENT_25_ID");
        achievementMilestone.Add(50, "YOUR_ACHIEVEMENT_50_ID");
        achievementMilestone.Add(100, "YOUR_ACHIEVEMENT_100_ID");
        achievementMilestone.Add(200, "YOUR_ACHIEVEMENT_200_ID");
        achievementMilestone.Add(500, "YOUR_ACHIEVEMENT_500_ID");
    }

    /// <summary>
    /// When the user is already authenticated, this calls loggedIn(true) at once and leaves the
    /// saved flag untouched. Otherwise the Authenticate callback stores the result and, on failure,
    /// shows the network error through the Notification singleton, which must already exist.
    /// </summary>
    public static void Login(Action<bool> loggedIn) {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    SaveLoggedIn(true);
                    loggedIn(true);
                }
                else
                {
                    SaveLoggedIn(false);
                    loggedIn(false);
                    Notification.Notify.ReportError(Notification.Exceptions.NETWORK_CONNECTION_ERROR);
                }
            });
        }
        else
        {
            loggedIn(true);
        }
    }

    void Update()
    {
        // This runs every frame, so the unlock is reported again on each frame the score stays at
        // a milestone value.
        if (achievementMilestone.ContainsKey(GlobalData.score))
        {
            UnlockAchievement(achievementMilestone[GlobalData.score]);
        }
    }

    public static void SetScore(int score) {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) => { });
        }
    }

    public static void ShowLeaderBoard() {
        Social.ShowLeaderboardUI();
    }

    public static void ShowAchievement() {
        Social.ShowAchievementsUI();
    }
    public static void UnlockAchievement(string id)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, 100.0f, (bool success) => { });
        }
    }

    private static void CheckLogin() {
        if (IsAlreadyLoggedIn()) {
            Login((bool success) => { });
        }
    }

    private static bool IsAchievementAlreadyUnlocked(string id) {
        return PlayerPrefs.GetInt(id) == 1;
    }

    private static bool IsAlreadyLoggedIn()
    {
        return PlayerPrefs.GetInt(IS_LOGGED_IN) == 1;
    }

    private static void SaveLoggedIn(bool loggedIn)
    {
        if (loggedIn)
        {
            PlayerPrefs.SetInt(IS_LOGGED_IN, 1);
        }
        else
        {
            PlayerPrefs.SetInt(IS_LOGGED_IN, 0);
        }
    }
}
