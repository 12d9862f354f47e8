// Stand-in for the Google Play Games plugin: a platform that signs a local player in, keeps
// achievements and scores in memory and prints them on its leaderboard and achievements
// screens; and the plugin types that the plugin files in src/ name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instancia;
        Dictionary<string, Logro> logros = new Dictionary<string, Logro>();
        Dictionary<string, long> mejores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get { return instancia ?? (instancia = new PlayGamesPlatform()); } }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Play Games: jugador local conectado");
            // Sign-in always succeeds at once with no account prompt, unlike the plugin, which can
            // report false.
            callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            // Steps are only counted, so percentCompleted and completed never change here, whereas
            // the plugin unlocks an incremental achievement once its steps reach the total.
            Buscar(achievementID).pasos += steps;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Logro l = Buscar(achievementID);
            l.percentCompleted = Math.Max(l.percentCompleted, progress);
            l.lastReportedDate = DateTime.Now;
            callback(true);
        }

        Logro Buscar(string id)
        {
            if (!logros.ContainsKey(id))
                logros[id] = new Logro { id = id };
            return logros[id];
        }

        public void LoadAchievements(Action<IAchievement[]> callback) { callback(logros.Values.ToArray<IAchievement>()); }

        /// <summary>Keeps the best score of each board.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long antes;
            // Scores stay in this object's memory, and nothing is submitted.
            if (!mejores.TryGetValue(board, out antes) || score > antes)
                mejores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            long mejor;
            Debug.Log("Play Games, clasificación " + leaderboardId + ": " + (mejores.TryGetValue(leaderboardId, out mejor) ? mejor.ToString() : "sin puntuaciones"));
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games, logros: " + (logros.Count == 0 ? "ninguno" : string.Join(", ", logros.Values.Select(l => l.id + " " + l.pasos + " pasos " + l.percentCompleted + "%"))));
        }

        class Logro : IAchievement
        {
            public string id { get; set; }
            public int pasos;
            public double percentCompleted { get; set; }
            public bool completed { get { return percentCompleted >= 100; } }
            public DateTime lastReportedDate { get; set; }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}
