// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the active platform
// signs the local player in and keeps the scores and achievement progress reported to it. Play Games
// (stubs/GooglePlayGames) replaces the default one when activated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Only sign-in state and Authenticate(Action&lt;bool&gt;) are here, while Unity's ILocalUser
    /// also carries the user's profile and friends and has an Authenticate overload whose callback
    /// gets an error message.
    /// </summary>
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// <summary>
    /// Unity's ISocialPlatform can also load users, scores and achievements and create
    /// leaderboards; this stub keeps only reporting and the two UIs.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>Unity's default platform: signs in on the device itself and keeps what is reported to it.</summary>
    public class Local : ISocialPlatform, ILocalUser
    {
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        protected virtual string Name => "Social";
        public ILocalUser localUser => this;
        public bool authenticated { get; protected set; }

        /// <summary>Whether the sign-in service answers.</summary>
        protected virtual bool Reachable => true;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = Reachable;
            Engine.Print(Name + (authenticated ? ": signed in as Player" : ": sign-in failed, service unreachable"));
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = authenticated && Reachable;
            if (ok && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
            Engine.Print(Name + ": score " + score + " to " + board + (ok ? "" : " refused"));
            callback(ok);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = authenticated && Reachable;
            if (ok && (!achievements.TryGetValue(achievementID, out double was) || progress > was))
            {
                achievements[achievementID] = progress;
                Engine.Print(Name + ": achievement " + achievementID + " at " + progress + "%");
            }
            callback(ok);
        }

        public void ShowLeaderboardUI() => Engine.Print(Name + ": leaderboard " + string.Join(", ", scores.Select(s => s.Key + " = " + s.Value)));
        public void ShowAchievementsUI() => Engine.Print(Name + ": achievements " + string.Join(", ", achievements.Select(a => a.Key + " = " + a.Value + "%")));
    }
}

namespace UnityEngine
{
    /// <summary>The social platform in use.</summary>
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }
}
