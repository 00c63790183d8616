// Stand-in for the ADManager scene script (banner and interstitial ads, Google Play Games).
// Ads print what they would show; sign-in goes through the game's own PlayGamesClientFactory and
// reports to GameManager.SetLogin; leaderboard and achievement calls print what they submit.
using UnityEngine;

public class ADManager : MonoBehaviour
{
    void InitBanner() { Debug.Log("[ads] banner ready"); }
    void ShowBanner() { Debug.Log("[ads] show banner"); }
    void HideBanner() { Debug.Log("[ads] hide banner"); }
    void ShowInterstitial() { Debug.Log("[ads] show interstitial"); }

    void GPGS_SignIn()
    {
        GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient().Authenticate(signedIn =>
            GameObject.Find("GameManager").SendMessage("SetLogin", signedIn ? 1 : 0, SendMessageOptions.DontRequireReceiver), false);
    }

    void GPGS_Leaderboard() { Debug.Log("[GPGS] show leaderboards"); }
    void GPGS_Achievement() { Debug.Log("[GPGS] show achievements"); }
    void GPGS_Leaderboard_Submit_Puzzlemode(int score) { Debug.Log("[GPGS] leaderboard puzzle " + score); }
    void GPGS_Leaderboard_Submit_Arcademode(int score) { Debug.Log("[GPGS] leaderboard arcade " + score); }
    void GPGS_Achievement_Submit_PuzzleStage(int stage) { Debug.Log("[GPGS] achievement puzzle stage " + stage); }
    void GPGS_Achievement_Submit_AcadeStage(int stage) { Debug.Log("[GPGS] achievement arcade stage " + stage); }
    void GPGS_Achievement_Submit_Star(int tier) { Debug.Log("[GPGS] achievement stars tier " + tier); }
}
