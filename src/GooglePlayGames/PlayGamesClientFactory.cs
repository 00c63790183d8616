/*
 * Picks a Play Games client based on where the code runs, and holds the plugin's version
 * constants. Inside the Unity editor a dummy client is returned; anywhere else an Android client
 * is created.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Makes a new client on every call, and nothing is cached here.
        /// </summary>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }

    public class PluginVersion
    {
        public const int VersionInt = 2305;
        public const string VersionString = "0.9.01";
        public const long MinGmsCoreVersionCode = 4323030;
    }
}
