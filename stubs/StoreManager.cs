// Stand-in for the StoreManager scene script (in-app billing). There is no store here: buyCoin
// answers unpaid through GameManager.JavaMessage("failed"). Only a test's own call to
// AnswerPaidForTest makes it answer paid; nothing in the game or the host sets it.
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    static bool answerPaid;

    public static void AnswerPaidForTest(bool paid) { answerPaid = paid; }

    void InitADManager() { Debug.Log("[store] ready"); }

    void buyCoin(int product)
    {
        Debug.Log("[store] buy coin pack " + product + (answerPaid ? ": paid" : ": unpaid"));
        GameObject.Find("GameManager").SendMessage("JavaMessage", answerPaid ? "successful" : "failed", SendMessageOptions.DontRequireReceiver);
    }

    void shared() { Debug.Log("[store] share"); }
}
