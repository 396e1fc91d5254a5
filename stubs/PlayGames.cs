// Stand-in for the Google Play Games plug-in (sign-in service, leaderboard and achievements):
// there is no account to check, so signing in succeeds at once. It keeps the best score per
// leaderboard and the unlocked achievements for this program run, and prints a line when one of
// them changes and when it would show its screens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        internal static PlayGamesPlatform instance;
        readonly Dictionary<string, long> best = new Dictionary<string, long>();
        readonly List<string> unlocked = new List<string>();
        bool signedIn;

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            if (!signedIn)
            {
                signedIn = true;
                Debug.Log("[Play Games] signed in");
            }
            callback(true);
        }

        public void SignOut()
        {
            signedIn = false;
            Debug.Log("[Play Games] signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out long old) || score > old)
            {
                best[board] = score;
                Debug.Log("[Play Games] best score on " + board + ": " + score);
            }
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (progress >= 100 && !unlocked.Contains(achievementID))
            {
                unlocked.Add(achievementID);
                Debug.Log("[Play Games] achievement unlocked: " + achievementID);
            }
            callback(true);
        }

        public void ShowLeaderboardUI(string board) => Debug.Log("[Play Games] leaderboard " + board + ": "
            + (best.TryGetValue(board, out long score) ? "best score " + score : "no score yet"));

        public void ShowAchievementsUI() => Debug.Log("[Play Games] achievements: "
            + (unlocked.Count > 0 ? string.Join(", ", unlocked) : "none unlocked"));
    }
}
