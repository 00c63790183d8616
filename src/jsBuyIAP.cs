/*
 * Shared click handler for the shop's buttons; it branches on the GameObject's name, so one script
 * serves the buy, close, yes, no and confirm buttons. Clicks are ignored while
 * jsGameManager.isPurchase is set. Buy buttons pass their index 1 to 5 to the manager's
 * buyCoinIAPConfirm. Yes and no pick their action from the static jsBuyCoin.state.
 */
using UnityEngine;
[System.Serializable]
public class jsBuyIAP : MonoBehaviour {
	
		public GameObject manager;
		
		public GameObject buyLayer ;
		
	// Use this for initialization
	void Start () {
			manager	= GameObject.Find("GameManager");
			buyLayer = GameObject.Find("05_Panel_shop") ;
			
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void  OnClick ()
	{
		// Returning here also skips the click sound.
		if( jsGameManager.isPurchase ) return;
		
		jsAudioManager.playEff( 12 ) ;
		
		// Names are matched exactly, so renaming a button object in the scene disconnects it from
		// its action.
		if( gameObject.name == "buyBtn1" )
		{
			manager.SendMessage("buyCoinIAPConfirm", 1, SendMessageOptions.DontRequireReceiver);
		}
		if( gameObject.name == "buyBtn2" )
		{
			manager.SendMessage("buyCoinIAPConfirm", 2, SendMessageOptions.DontRequireReceiver);
		}
		if( gameObject.name == "buyBtn3" )
		{
			manager.SendMessage("buyCoinIAPConfirm", 3, SendMessageOptions.DontRequireReceiver);
		}
		if( gameObject.name == "buyBtn4" )
		{
			manager.SendMessage("buyCoinIAPConfirm", 4, SendMessageOptions.DontRequireReceiver);
		}
		if( gameObject.name == "buyBtn5" )
		{
			manager.SendMessage("buyCoinIAPConfirm", 5, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "closeBtn" )
		{
			manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "btn_yes" )
		{
			Debug.Log( jsBuyCoin.state );
			
			// For example, after jsBuyCoin.buyItem the state is "buyItem", so yes closes the shop
			// and then tells the gameplay panel addItemOk.
			if( jsBuyCoin.state == "buyItem" )
			{
				manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
				// The gameplay panel is looked up by name on each click.
				GameObject  gamePlayLayer =  GameObject.Find("Panel11_gamePlay") ;
				gamePlayLayer.SendMessage("addItemOk", null, SendMessageOptions.DontRequireReceiver);
			}
			else if( jsBuyCoin.state == "buyCoinConfirm" )
			{
				manager.SendMessage("buyCoinIAP", null, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				manager.SendMessage("buyCoin", null, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if( gameObject.name == "btn_no" )
		{
			Debug.Log( jsBuyCoin.state );
			
			// No mirrors the yes routing for an item request, with closeAddItem instead of
			// addItemOk. Every other state simply closes the shop.
			if( jsBuyCoin.state == "buyItem" )
			{
				manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
				GameObject  gamePlayLayer =  GameObject.Find("Panel11_gamePlay") ;
				gamePlayLayer.SendMessage("closeAddItem", null, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if( gameObject.name == "btn_confirm" || gameObject.name == "btn_confirm2" )
		{
			manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
