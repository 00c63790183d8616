// Stand-in for the Google Play Games client types that PlayGamesClientFactory hands out. There is
// no Play services here: both clients answer that the player is not signed in.
namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void Authenticate(System.Action<bool> callback, bool silent);
        bool IsAuthenticated();
    }

    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(System.Action<bool> callback, bool silent) { callback(false); }
        public bool IsAuthenticated() { return false; }
    }
}

namespace GooglePlayGames.Android
{
    public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient
    {
        public void Authenticate(System.Action<bool> callback, bool silent)
        {
            UnityEngine.Debug.Log("[GPGS] sign-in: no Play services on this machine");
            callback(false);
        }
        public bool IsAuthenticated() { return false; }
    }
}
