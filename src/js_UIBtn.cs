/*
 * Handles the addCoin button and sends buyCoin to GameManager.
 */
using UnityEngine;

[System.Serializable]
public class js_UIBtn : MonoBehaviour
{
	public GameObject manager;

	public js_UIBtn()
	{
	}

	public virtual void Start()
	{
		manager = GameObject.Find("GameManager");
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		// Clicks are dropped silently during a purchase or review. In GAME_END or GAME_READY the
		// sound still plays, but buyCoin is never sent.
		if (jsGameManager.isPurchase == true) {
			return;
		}
		
		if (js_ItemSelect.isReview == true) {
			return;
		}
		
		if (gameObject.name == "addCoin") {
			jsAudioManager.playEff(12);
			
			if (jsGameManager.state == STATE.GAME_END) {
				return;
			}
			else if (jsGameManager.state == STATE.GAME_READY) {
				return;
			}
			
			manager.SendMessage("buyCoin", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
