// Stand-in for the Google Play Games sign-in / events / achievements service: a local player signs in
// at once; achievement progress (100 = completed) is kept in memory; scores and events are taken.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
        public EventsClient Events { get; private set; }
        public ILocalUser localUser { get { return user; } }

        PlayGamesPlatform() { Events = new EventsClient(); }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            if (instance == null) instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public bool IsAuthenticated() { return user.authenticated; }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(user.authenticated ? achievements.Values.ToArray<IAchievement>() : new IAchievement[0]);
        }

        /// <summary>
        /// The score and board are ignored here; the real call posts the score to that leaderboard.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(user.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
            {
                Achievement a;
                if (!achievements.TryGetValue(achievementID, out a)) achievements[achievementID] = a = new Achievement(achievementID);
                a.percentCompleted = Math.Max(a.percentCompleted, Math.Min(progress, 100.0));
            }
            callback(user.authenticated);
        }

        /// <summary>
        /// Both do nothing in this stub; the real ones open the Play Games screens.
        /// </summary>
        public void ShowLeaderboardUI() { }
        public void ShowAchievementsUI() { }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            /// <summary>
            /// Signs in at once and always succeeds here; real Play Games sign-in can fail or be
            /// cancelled.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        class Achievement : IAchievement
        {
            public Achievement(string id) { this.id = id; }
            public string id { get; private set; }
            public double percentCompleted { get; set; }
            public bool completed { get { return percentCompleted >= 100.0; } }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    public class EventsClient
    {
        public void IncrementEvent(string eventId, uint steps) { }
    }
}
