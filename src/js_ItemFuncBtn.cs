/*
 * Click handler for the item-select panel's action buttons, chosen by object name. Yes and no on
 * the review popup call gotoReview and closeReview. startBtn asks the panel for gameReady and
 * hides the banner through ADManager. closeBtn returns to stage selection.
 */
using UnityEngine;
[System.Serializable]
/// <summary>
/// Jse_ item func button.
/// </summary>
public class js_ItemFuncBtn : MonoBehaviour {

	public GameObject item;
	public GameObject manager;
	
	
	void  Start ()
	{
		item = GameObject.Find("04_Panel_SelectItem") ;
		manager	= GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	  public  void Update ()
	{
	}
	
	void  OnClick ()
	{
		if( gameObject.name == "btn_yes" )
		{
			jsAudioManager.playEff( 12 ) ;
			item.SendMessage("gotoReview", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "btn_no" )
		{
			jsAudioManager.playEff( 12 ) ;
			item.SendMessage("closeReview", null, SendMessageOptions.DontRequireReceiver);
		}
		
		
		if( gameObject.name == "startBtn" )
		{
			jsAudioManager.playEff( 12 ) ;
			
			item.SendMessage("gameReady", null, SendMessageOptions.DontRequireReceiver);
			// RequireReceiver makes Unity log an error if no component on ADManager handles
			// HideBanner.
			GameObject.Find("ADManager").SendMessage("HideBanner", null, SendMessageOptions.RequireReceiver);
			
			
		}
		
		if( gameObject.name == "closeBtn" )
		{
			jsAudioManager.playEff( 12 ) ;
			manager.SendMessage("hideItemSelect", null, SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("viewSelectStage", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
