/*
 * Handles clicks for all the option panel buttons, choosing the action from the GameObject's name.
 * The bgm, sound and blind buttons ask GameManager to flip their jsGameManager flag by sending the
 * opposite value. They then save the options through DataManager, and checkImg redraws the icon.
 * While jsGameManager.isHelp is true, every button except helpCloseBtn is ignored and the icon
 * redraw is skipped. Escape or closeBtn sends hideOption and then viewMenu.
 */
using UnityEngine;

[System.Serializable]
public class js_OptionBtn : MonoBehaviour
{
	/// <summary>
	/// GameManager object, found by name in Start. OnClick and Update send messages to it, so Start
	/// must have run before they do.
	/// </summary>
	public GameObject manager;

	public js_OptionBtn()
	{
	}

	public virtual void Start()
	{
		manager = GameObject.Find("GameManager");
	}

	/// <summary>
	/// Redraws only the bgm and sound icons, for optionBtn1 and optionBtn2. A false flag shows
	/// option_but_1 and a true flag shows option_but_2. This matches setBgmImg and setSndImg, where
	/// 1 shows option_but_2.
	/// </summary>
	public virtual void checkImg()
	{
		if (gameObject.name == "optionBtn1") {
			UISprite bgmImg = (UISprite)GameObject.Find("bgm_btn_img").GetComponent(typeof(UISprite));
			
			if (jsGameManager.isBgm == false) {
				bgmImg.spriteName = "option_but_1";
			}
			else {
				bgmImg.spriteName = "option_but_2";
			}
		}
		else if (gameObject.name == "optionBtn2") {
			UISprite soundImg = (UISprite)GameObject.Find("sound_btn_img").GetComponent(typeof(UISprite));
			
			if (jsGameManager.isSound == false) {
				soundImg.spriteName = "option_but_1";
			}
			else {
				soundImg.spriteName = "option_but_2";
			}
		}
	}

	/// <summary>
	/// Sets the bgm icon from an int rather than the flag. 1 shows option_but_2 and any other value
	/// shows option_but_1. setSndImg and setBlindImg follow the same rule for their own icons.
	/// </summary>
	public virtual void setBgmImg(int on)
	{
		UISprite bgmImg = (UISprite)GameObject.Find("bgm_btn_img").GetComponent(typeof(UISprite));
		
		if (on == 1) {
			bgmImg.spriteName = "option_but_2";
		}
		else {
			bgmImg.spriteName = "option_but_1";
		}
	}

	public virtual void setSndImg(int on)
	{
		UISprite soundImg = (UISprite)GameObject.Find("sound_btn_img").GetComponent(typeof(UISprite));
		
		if (on == 1) {
			soundImg.spriteName = "option_but_2";
		}
		else {
			soundImg.spriteName = "option_but_1";
		}
	}

	public virtual void setBlindImg(int on)
	{
		UISprite blindImg = (UISprite)GameObject.Find("blind_btn_img").GetComponent(typeof(UISprite));
		
		if (on == 1) {
			blindImg.spriteName = "option_but_2";
		}
		else {
			blindImg.spriteName = "option_but_1";
		}
	}

	public virtual void Update()
	{
		// Each active object carrying this script polls Escape on its own, and sends hideOption
		// before viewMenu.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			manager.SendMessage("hideOption", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("viewMenu", null, SendMessageOptions.DontRequireReceiver);
			// ResetInputAxes clears key state for the rest of the frame, so Escape handlers that
			// run later in the same frame do not also act on this press.
			Input.ResetInputAxes();
		}
	}

	public virtual void OnClick()
	{
		// Each toggle sends 1 when the flag is currently false and 0 when it is true. It then
		// saves the options file at once, so the change survives without a separate save step.
		if (gameObject.name == "optionBtn1" && jsGameManager.isHelp == false) {
			jsAudioManager.playEff(12);
			
			if (jsGameManager.isBgm == false) {
				manager.SendMessage("setBgm", 1, SendMessageOptions.DontRequireReceiver);
			}
			else {
				manager.SendMessage("setBgm", 0, SendMessageOptions.DontRequireReceiver);
			}
			
			GameObject.Find("DataManager").SendMessage("saveOptionDataFile", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if (gameObject.name == "optionBtn2" && jsGameManager.isHelp == false) {
			jsAudioManager.playEff(12);
			
			if (jsGameManager.isSound == false) {
				manager.SendMessage("setSound", 1, SendMessageOptions.DontRequireReceiver);
			}
			else {
				manager.SendMessage("setSound", 0, SendMessageOptions.DontRequireReceiver);
			}
			
			GameObject.Find("DataManager").SendMessage("saveOptionDataFile", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if (gameObject.name == "optionBtn3" && jsGameManager.isHelp == false) {
			jsAudioManager.playEff(12);
			
			if (jsGameManager.isBlind == false) {
				manager.SendMessage("setBlind", 1, SendMessageOptions.DontRequireReceiver);
			}
			else {
				manager.SendMessage("setBlind", 0, SendMessageOptions.DontRequireReceiver);
			}
			
			GameObject.Find("DataManager").SendMessage("saveOptionDataFile", null, SendMessageOptions.DontRequireReceiver);
		}
		
		// optionBtn4 opens help with 1 and helpCloseBtn closes it with 0. helpCloseBtn is the only
		// button not blocked by isHelp, so it is the one way out of help here.
		if (gameObject.name == "optionBtn4" && jsGameManager.isHelp == false) {
			jsAudioManager.playEff(12);
			manager.SendMessage("viewHelp", 1, SendMessageOptions.DontRequireReceiver);
		}
		
		if (gameObject.name == "helpCloseBtn") {
			jsAudioManager.playEff(12);
			manager.SendMessage("viewHelp", 0, SendMessageOptions.DontRequireReceiver);
		}
		
		// closeBtn leaves the panel in the same order as Escape: first hideOption, then viewMenu.
		if (gameObject.name == "closeBtn") {
			jsAudioManager.playEff(12);
			Debug.Log("closeBtn");
			manager.SendMessage("hideOption", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("viewMenu", null, SendMessageOptions.DontRequireReceiver);
		}
		
		// SendMessage runs its receivers synchronously, so checkImg reads the flags after the
		// messages above. The icon therefore shows whatever GameManager set during this click.
		if (jsGameManager.isHelp == false) {
			checkImg();
		}
	}

	public virtual void Main()
	{
	}
}
