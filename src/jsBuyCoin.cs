/*
 * Drives the shop's coin popup. buyCoin shows the purchase window, and the other public methods
 * open the confirm window and set its buttons, message text and text sprite for each outcome. The
 * static state string records which kind of request is open, and jsBuyIAP reads it when yes or no
 * is pressed, so a method that opens a request must set it before those buttons can act. Closing
 * from this class goes through the GameManager object's buyCoinClose message, sent from both the
 * Escape key and buyCoinClose. Every display method hides the top-unlock panel except
 * nextLevelOpen, which shows it.
 */
using UnityEngine;
[System.Serializable]
/// <summary>
/// Js_ buy coin.
/// </summary>
public class jsBuyCoin : MonoBehaviour {
		
		public GameObject buyWindow;
		public GameObject confirmWindow;
		public GameObject yesBtn;
		public GameObject noBtn;
		public GameObject confirmBtn;
		public GameObject confirmBtn2;
		
		public UISprite txtImg;
		public UILabel txt;
		/// <summary>
		/// The buy item number.
		/// </summary>
		public int buyItemNum;
		/// <summary>
		/// The no ad.
		/// </summary>
		public UISprite noAd;
		public UISprite more;
		
		public GameObject manager;
		
		public GameObject topOpen ;
		public UISprite topOpenBg ;
		public UISprite topOpenNem ;
		
		
		/// <summary>
		/// Shared by all instances, and only ever set here to "buyCoin", "buyItem" or
		/// "buyCoinConfirm". The yes handler in jsBuyIAP sends "buyItem" to the gameplay item path
		/// and "buyCoinConfirm" to the coin purchase. Any other value reopens the shop.
		/// </summary>
		static public string state = "buyCoin";
		
		
		void  Start ()
		{
			// The manager is looked up by name once at start. Update and buyCoinClose both send to
			// it.
			manager = GameObject.Find("GameManager") ;
		}
		public  void init ()
		{
		}
		
		  public  void Update ()
		{
			if( Input.GetKeyDown(KeyCode.Escape) )
			{	
				print(" js_BuyCoin esc key");
				manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
				// Clears this frame's input, so scripts that check Escape later in the same frame
				// do not see this press.
				Input.ResetInputAxes();
			}
		}
		
		/// <summary>
		/// Buys the coin.
		/// </summary>
		public void buyCoin()
		{
			state = "buyCoin";
			buyWindow.SetActive(true);
			confirmWindow.SetActive(false);
			topOpen.SetActive(false);
		}
		
		/// <summary>
		/// Buys the item.
		/// </summary>
		/// <param name='itemNum'>
		/// Item number.
		/// </param>
		public void buyItem(int itemNum)
		{
			// Setting state to buyItem makes the yes and no buttons in jsBuyIAP close the shop and
			// call addItemOk or closeAddItem on the gameplay panel.
			buyItemNum = itemNum ;
			state = "buyItem" ;
			
			buyWindow.SetActive(false);
			confirmWindow.SetActive(true);
			topOpen.SetActive(false);
			
			// Cleared so that no message from an earlier popup stays visible.
			txt.text = string.Empty;
			
			yesBtn.SetActive(true);
			noBtn.SetActive(true);
			confirmBtn.SetActive(false);
		}
		
		/// <summary>
		/// Confirms the ok.
		/// </summary>
		public void confirmOK()
		{
			// Resetting state to buyCoin makes a later yes press fall into jsBuyIAP's default
			// branch, which reopens the shop instead of repeating an item or coin request.
			state = "buyCoin";
			jsAudioManager.playEff( 13 ) ;
			
			buyWindow.SetActive(false);
			confirmWindow.SetActive(true);
			topOpen.SetActive(false);
			
			yesBtn.SetActive(true);
			noBtn.SetActive(true);
			confirmBtn.SetActive(false);
			txt.text = "not enough coin";
			txtImg.spriteName = "popup_text_1";
			// Each message sprite is paired with its own fixed scale; here popup_text_1 is set to
			// 319 by 95, keeping the existing z.
			txtImg.transform.localScale = new Vector3( 319, 95, txtImg.transform.localScale.z ) ;
		}
		
		
		
		/// <summary>
		/// Buys the coin confirm.
		/// </summary>
		/// <param name='num'>
		/// Number.
		/// </param>
		public void buyCoinConfirm(int num)
		{
			// With this state, yes in jsBuyIAP sends buyCoinIAP to the manager to start the actual
			// purchase.
			state = "buyCoinConfirm";
			jsAudioManager.playEff( 13 ) ;
			
			buyWindow.SetActive(false);
			confirmWindow.SetActive(true);
			topOpen.SetActive(false);
			
			yesBtn.SetActive(true);
			noBtn.SetActive(true);
			confirmBtn.SetActive(false);
			
			// num 1 to 5 each picks one fixed package message. Any other value leaves txt holding
			// whatever an earlier popup wrote.
			if ( num == 1 )
				txt.text = "코인 73,000개 구매.\n55,000원이 결제됩니다.\n계속하시겠습니까?";
			
			if ( num == 2 )
				txt.text = "코인 28,000개 구매.\n22,000원이 결제됩니다.\n계속하시겠습니까?";
			
			if ( num == 3 )
				txt.text = "코인 13,000개 구매.\n11,000원이 결제됩니다.\n계속하시겠습니까?";
			
			if ( num == 4 )
				txt.text = "코인 6,000개 구매.\n5,500원이 결제됩니다.\n계속하시겠습니까?";
			
			if ( num == 5 )
				txt.text = "코인 2,400개 구매.\n1,100원이 결제됩니다.\n계속하시겠습니까?";
		}
		
		/// <summary>
		/// Shows the not enough coin popup.
		/// </summary>
		public void fullItem()
		{	
			// Unlike confirmOK, this shows only the single confirm button, so the popup can only
			// be dismissed.
			state = "buyCoin";
			jsAudioManager.playEff( 13 ) ;
			
			buyWindow.SetActive(false);
			confirmWindow.SetActive(true);
			topOpen.SetActive(false);
			
			yesBtn.SetActive(false);
			noBtn.SetActive(false);
			confirmBtn.SetActive(true);
			txt.text = "not enough coin";
			txtImg.spriteName = "popup_text_1";
			txtImg.transform.localScale = new Vector3( 319, 95, txtImg.transform.localScale.z ) ;
		}
		
		/// <summary>
		/// Buys the complete.
		/// </summary>
		public void buyComplete()
		{
			// This method, buyCancel and buyFail change neither state nor window activation. They
			// only swap the buttons and message, so they expect the confirm window to be open
			// already.
			jsAudioManager.playEff( 3 ) ;
			
			yesBtn.SetActive(false);
			noBtn.SetActive(false);
			confirmBtn.SetActive(true);
			topOpen.SetActive(false);
			txt.text = "purchase complete";
			txtImg.spriteName = "popup_text_2";
			txtImg.transform.localScale = new Vector3( 338, 29, txtImg.transform.localScale.z ) ;
		}
		
		/// <summary>
		/// Buys the cancel.
		/// </summary>
		public void buyCancel()
		{
			yesBtn.SetActive(false);
			noBtn.SetActive(false);
			confirmBtn.SetActive(true);
			topOpen.SetActive(false);
			txt.text = "cancel.";
			txtImg.spriteName = "popup_text_3";
			txtImg.transform.localScale = new Vector3( 270, 30, txtImg.transform.localScale.z ) ;
		}
		
		/// <summary>
		/// Buys the fail.
		/// </summary>
		public void buyFail()
		{
			yesBtn.SetActive(false);
			noBtn.SetActive(false);
			confirmBtn.SetActive(true);
			topOpen.SetActive(false);
			txt.text = "error.";
			txtImg.spriteName = "popup_text_4";
			txtImg.transform.localScale = new Vector3( 238, 33, txtImg.transform.localScale.z ) ;
		}
		
		/// <summary>
		/// Nexts the level open.
		/// </summary>
		/// <param name='level'>
		/// Level.
		/// </param>
		public void nextLevelOpen(int level)
		{
			// Both shop windows are hidden here, so the message and confirm button belong to the
			// top-unlock panel.
			buyWindow.SetActive(false);
			confirmWindow.SetActive(false);
			topOpen.SetActive(true);
			
			yesBtn.SetActive(false);
			noBtn.SetActive(false);
			confirmBtn.SetActive(true);
			
			txt.text = "TOP "+ level + " Unlock.";
			
			// Levels 2 to 5 and 101 each set a background and label sprite pair. Any other level
			// keeps the sprites from the previous call.
			if( level == 2 )
			{
				topOpenBg.spriteName = "select_top_2" ;
				topOpenNem.spriteName = "top_text_2" ;
			}
			if( level == 3  )
			{
				topOpenBg.spriteName = "select_top_3" ;
				topOpenNem.spriteName = "top_text_3" ;
			}
			if( level == 4 )
			{
				topOpenBg.spriteName = "select_top_4" ;
				topOpenNem.spriteName = "top_text_4" ;
			}
			if( level == 5 )
			{
				topOpenBg.spriteName = "select_top_1" ;
				topOpenNem.spriteName = "top_text_5" ;
			}
			if( level == 101 )
			{
				topOpenBg.spriteName = "select_top_2" ;
				topOpenNem.spriteName = "top_text_2" ;
			}
		}
		
		public void buyCoinClose()
		{	
			// Sends the same close message as the Escape key in Update.
			manager.SendMessage("buyCoinClose", null, SendMessageOptions.DontRequireReceiver);
		}
}
