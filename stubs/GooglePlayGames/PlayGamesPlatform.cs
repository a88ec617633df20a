// Stand-in for Google Play Games' sign-in (GooglePlayGames): no sign-in service is reached. It signs in
// the player named by the environment variable PLAY_GAMES_PLAYER, and fails when that is unset or empty;
// the avatar is a blank texture, there once signed in.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        /// <summary>Puts this platform behind Social.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public string userName { get; private set; } = "";
        public Texture2D image { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            string player = Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER");
            bool success = !string.IsNullOrEmpty(player);
            userName = success ? player : "";
            image = success ? new Texture2D(96, 96) : null;
            Console.WriteLine(success ? "Play Games: signed in as " + player : "Play Games: sign-in failed");
            callback(success);
        }

        public void SignOut()
        {
            userName = "";
            image = null;
            Console.WriteLine("Play Games: signed out");
        }
    }
}
