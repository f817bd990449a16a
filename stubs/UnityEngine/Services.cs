// Stand-in for Unity's sign-in and achievement service (Social) and its ads service (Advertisements).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }

        public class LocalUser
        {
            /// <summary>
            /// Authentication always succeeds at once in this stub, whereas Unity's social platform
            /// can report failure to the callback.
            /// </summary>
            public void Authenticate(Action<bool> callback) => callback(true);
        }

        static Dictionary<string, Achievement> recorded = new Dictionary<string, Achievement>();
        public static LocalUser localUser = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            recorded[achievementID] = new Achievement { id = achievementID, percentCompleted = Math.Min(progress, 100) };
            callback(true);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback) => callback(recorded.Values.ToArray<IAchievement>());

        /// <summary>
        /// In this stub each recorded achievement is printed to the console, where Unity opens the
        /// platform's own achievements screen.
        /// </summary>
        public static void ShowAchievementsUI()
        {
            foreach (Achievement a in recorded.Values) Console.WriteLine("achievement: " + a.id + " " + a.percentCompleted + "%");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// Every ad is ready once initialized, and is watched to the end.
    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId, ShowOptions showOptions) =>
            showOptions.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
    }
}
