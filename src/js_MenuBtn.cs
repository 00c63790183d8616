/*
 * Click handler for the main menu's buttons, chosen by object name. Nothing responds until
 * jsGameManager.isStart is set. getBtn and closeBtn act on the menu panel's promotion. While
 * js_Menu.isRevoltAd is set, every other button is ignored. The remaining buttons send messages to
 * GameManager, ADManager or StoreManager, or open external pages.
 */
using UnityEngine;
[System.Serializable]
/// <summary>
/// Js_ menu button.
/// </summary>
public class js_MenuBtn : MonoBehaviour {

	public GameObject manager;
	public GameObject menu;
	
	// Use this for initialization
	void Start () {
		manager	= GameObject.Find("GameManager");
		menu = GameObject.Find("01_Panel_Menu");
	}
	
	// Update is called once per frame
	  public  void  Update (){
	}
	
	  public  void  OnClick ()
	{
		// Returns silently, with no click sound.
		if( !jsGameManager.isStart ) return;
		
		if( gameObject.name == "getBtn" )
		{
			jsAudioManager.playEff( 12 ) ;
			menu.SendMessage("getDownLoad", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "closeBtn" )
		{
			jsAudioManager.playEff( 12 ) ;
			menu.SendMessage("closeRevoltAd", null, SendMessageOptions.DontRequireReceiver);
		}
		
		// While the popup is open every other menu button is ignored; getBtn and closeBtn are
		// done here too, so their click sound plays once.
		if( js_Menu.isRevoltAd || gameObject.name == "getBtn" || gameObject.name == "closeBtn" ) return;
		
		jsAudioManager.playEff( 12 ) ;
		
		if( gameObject.name == "Btn1_puzzle" )
		{
			// The mode is set before the level view opens, and only then is the menu hidden.
			manager.SendMessage("changeMode", "puzzle", SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("viewSelectLevel", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("hideMenu", null, SendMessageOptions.DontRequireReceiver);
		}
		if( gameObject.name == "Btn2_arcade" )
		{
			manager.SendMessage("changeMode", "arcade", SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("viewSelectLevel", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("hideMenu", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "Btn3_shop" )
		{
			// Unlike the other panel buttons, the shop opens without hiding the menu.
			manager.SendMessage("buyCoin", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "Btn4_option" )
		{
			manager.SendMessage("viewOption", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("hideMenu", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "Btn5_moregames" )
		{
			manager.SendMessage("viewmoreGames", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("hideMenu", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "Btn6_GGlogin" )
		{
			// ADManager is looked up by name on each click.
			GameObject.Find("ADManager").SendMessage("GPGS_SignIn", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "Btn7_GGLeaderBoard" )
		{
			GameObject.Find("ADManager").SendMessage("GPGS_Leaderboard", null, SendMessageOptions.DontRequireReceiver);
        }
		
		if( gameObject.name == "Btn8_GGArchive" )
		{
			GameObject.Find("ADManager").SendMessage("GPGS_Achievement", null, SendMessageOptions.DontRequireReceiver);
        }

	    if( gameObject.name == "Btn9_Share" )
	    {
		GameObject.Find("StoreManager").SendMessage("shared", null, SendMessageOptions.DontRequireReceiver);
	    }

	    if( gameObject.name == "Btn10_FBPanPage" )
	    {
		Application.OpenURL("https://www.facebook.com/examplegamespage");
	    }

	    if( gameObject.name == "Btn11_GameReview" )
	    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bubbleland");
	    }
    }
}
