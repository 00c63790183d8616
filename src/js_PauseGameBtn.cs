/*
 * Handles every pause panel button: each click plays effect 12, then the GameObject's name picks
 * resumeGame, restartGame or backGame for GameManager. listBtn also tells ADManager to ShowBanner.
 */
using UnityEngine;

[System.Serializable]
public class js_PauseGameBtn : MonoBehaviour
{
	public GameObject manager;

	public js_PauseGameBtn()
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
		jsAudioManager.playEff(12);
		
		if (gameObject.name == "resumeBtn") {
			manager.SendMessage("resumeGame", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if (gameObject.name == "replayBtn") {
			manager.SendMessage("restartGame", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if (gameObject.name == "listBtn") {
			manager.SendMessage("backGame", null, SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ADManager").SendMessage("ShowBanner", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
