// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): a plain
// local sign-in and leaderboard service, not Google's. One local user with a fixed id signs in at
// once; each leaderboard keeps every user's best score in memory for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        internal readonly string[] scopes;
        PlayGamesClientConfiguration(string[] scopes) { this.scopes = scopes; }

        public class Builder
        {
            readonly List<string> alcances = new List<string>();
            public Builder AddOauthScope(string scope) { alcances.Add(scope); return this; }
            /// <summary>
            /// In this stub forceRefresh is ignored and nothing is recorded, so the built
            /// configuration asks for no server auth code, unlike the plugin's builder, which adds
            /// that request to the configuration.
            /// </summary>
            public Builder RequestServerAuthCode(bool forceRefresh) => this;
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration(alcances.ToArray());
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instancia;
        readonly UsuarioLocal usuario = new UsuarioLocal();
        readonly Dictionary<string, Dictionary<string, long>> tablas = new Dictionary<string, Dictionary<string, long>>();
        PlayGamesClientConfiguration configuracion;

        public static PlayGamesPlatform Instance => instancia ?? (instancia = new PlayGamesPlatform());
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance.configuracion = configuration;
        public static void Activate() => Social.Active = Instance;
        public ILocalUser localUser => usuario;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!usuario.authenticated)
            {
                callback(false);
                return;
            }
            if (!tablas.TryGetValue(board, out Dictionary<string, long> tabla)) tablas[board] = tabla = new Dictionary<string, long>();
            if (!tabla.TryGetValue(usuario.id, out long mejor) || score > mejor) tabla[usuario.id] = score;
            Console.WriteLine("score " + score + " reported to " + board);
            callback(true);
        }

        public ILeaderboard CreateLeaderboard() => new Tabla { plataforma = this };

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("leaderboard " + board);
            int puesto = 1;
            foreach (IScore s in Puntajes(board)) Console.WriteLine("  " + puesto++ + ". " + s.userID + " " + s.formattedValue);
        }

        // Highest first.
        IScore[] Puntajes(string board) => tablas.TryGetValue(board, out Dictionary<string, long> tabla)
            ? tabla.OrderByDescending(e => e.Value).Select(e => (IScore)new Puntaje { userID = e.Key, formattedValue = e.Value.ToString() }).ToArray()
            : new IScore[0];

        class UsuarioLocal : ILocalUser
        {
            public string id => "local_player";
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Console.WriteLine("sign-in " + id);
                callback(true);
            }
        }

        class Puntaje : IScore
        {
            public string userID { get; set; }
            public string formattedValue { get; set; }
        }

        class Tabla : ILeaderboard
        {
            public PlayGamesPlatform plataforma;
            public string id { get; set; }
            public UserScope userScope { get; set; }
            public TimeScope timeScope { get; set; }
            public IScore[] scores { get; private set; } = new IScore[0];
            public void LoadScores(Action<bool> callback)
            {
                scores = plataforma.Puntajes(id);
                callback(true);
            }
        }
    }
}
