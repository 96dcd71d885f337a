// Stand-in for the Unity engine's Social API and its sign-in service: the local user signs in at
// once; progress and scores reported, and the screens the UI calls would open, are printed.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static bool signedIn;

        class LocalUser : ILocalUser
        {
            public bool authenticated { get { return signedIn; } }

            public void Authenticate(Action<bool> callback)
            {
                signedIn = true;
                Console.WriteLine("social: signed in");
                callback(true);
            }
        }

        static readonly LocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("social: progress " + achievementID + " " + progress);
            callback(signedIn);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("social: score " + score + " on " + board);
            callback(signedIn);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("social: achievements screen");
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("social: leaderboard screen");
        }
    }
}
