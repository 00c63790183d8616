/*
 * Runs the item-selection screen shown before a stage. initItemSelect clears the selection, fills
 * in the stage number and stars from saved stage data, tells each button to init, and may open a
 * review popup. useItem turns an item on or off and moves the running itemPrice by that item's
 * price through setItemPrice. gameReady then charges the total if the player has enough coins. The
 * static isReview flag is read by js_ItemBtn to block item clicks while the popup is shown.
 */
using UnityEngine;
using System.IO;
[System.Serializable]
public class js_ItemSelect : MonoBehaviour {

	public bool useItem_1;
	public bool useItem_2;
	public bool useItem_3;
	public bool useItem_4;
	
	public UISprite star1 ;
	public UISprite star2 ;
	public UISprite star3 ;
	
	public GameObject itemBtn1;
	public GameObject itemBtn2;
	public GameObject itemBtn3;
	public GameObject itemBtn4;
	public int itemPrice;
	
	public GameObject manager;
	static public bool isReview;
	
	public GameObject reviewPopup;
	public GameObject reviewBg;	
	
	void Start () {
		
		manager	= GameObject.Find("GameManager");
		
		reviewPopup.SetActive(false);
		reviewBg.SetActive(false);
	}
	
	/// <summary>
	/// Initializes the item select.
	/// </summary>
	public void initItemSelect()
	{
		manager.SendMessage("resetUseItem", null, SendMessageOptions.DontRequireReceiver);
		
		GameObject dataManager	= GameObject.Find("DataManager");
		
                // The first "_"-separated field of this string is read below as the stage's star
                // count.
                string stageData = ( (jsDataManager)dataManager.GetComponent( typeof( jsDataManager ) ) ).getStageData() as string;
		
                // int.Parse throws FormatException if selectedStage is not a number.
                int selectedStage = int.Parse(  jsGameManager.selectedStage ) ;
		
		UILabel stage = (UILabel)GameObject.Find("stageNumTxt").GetComponent(typeof(UILabel));
		stage.text = selectedStage.ToString();
		
		// All three stars are reset first, then the first numOfStar are lit. For example, data
		// "2_..." gives two star_big_1 and one star_big_2, and any count outside 1 to 3 leaves all
		// three unlit.
		star1.spriteName = "star_big_2" ;
		star2.spriteName = "star_big_2" ;
		star3.spriteName = "star_big_2" ;
		
		// "_"[0] is the char '_' passed to Split.
		int numOfStar = int.Parse(stageData.Split("_"[0])[0]) ;
		if( numOfStar == 1 )
		{
			star1.spriteName = "star_big_1" ;
		}
		else if( numOfStar == 2 )
		{
			star1.spriteName = "star_big_1" ;
			star2.spriteName = "star_big_1" ;
		}
		else if( numOfStar == 3 )
		{
			star1.spriteName = "star_big_1" ;
			star2.spriteName = "star_big_1" ;
			star3.spriteName = "star_big_1" ;
		}
		
		useItem_1 = false ;
		useItem_2 = false ;
		useItem_3 = false ;
		useItem_4 = false ;
		
		itemPrice = 0 ;
		
		// itemPrice is already 0, so this call only writes 0 to the total label.
		setItemPrice( 0 );
		
		itemBtn1.SendMessage("init", 1, SendMessageOptions.DontRequireReceiver);
		itemBtn2.SendMessage("init", 2, SendMessageOptions.DontRequireReceiver);
		itemBtn3.SendMessage("init", 3, SendMessageOptions.DontRequireReceiver);
		itemBtn4.SendMessage("init", 4, SendMessageOptions.DontRequireReceiver);
		
		// If review.txt does not exist, getReview.txt is consumed and the review pop-up shown.
		if( !System.IO.File.Exists( jsDataManager.fileName + "/review.txt" ) )
		{
			// Deleting getReview.txt means each such file triggers the popup only once. Once
			// review.txt exists, the popup is skipped for good.
			if( System.IO.File.Exists( jsDataManager.fileName + "/getReview.txt" ) )
			{
				File.Delete( jsDataManager.fileName + "/getReview.txt" ) ;
				isReview = true;
				reviewPopup.SetActive(true);
				reviewBg.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Sets the item price.
	/// </summary>
	/// <param name='num'>
	/// Number.
	/// </param>
	public void setItemPrice( int num )
	{
		UILabel totalPrice = (UILabel)GameObject.Find("PriceTotalTxt").GetComponent(typeof(UILabel));
		// num may be negative, so the total accumulates both additions and refunds.
		itemPrice += num ;
		totalPrice.text = itemPrice.ToString() ;
	}
	
	public void Update()
	{
		if( Input.GetKeyDown(KeyCode.Escape) )
		{	
			print(" js_ItemSelect esc key");
			GameObject.Find("GameManager").gameObject.SendMessage("hideItemSelect", null, SendMessageOptions.DontRequireReceiver);
			GameObject.Find("GameManager").gameObject.SendMessage("viewSelectStage", null, SendMessageOptions.DontRequireReceiver);
			Input.ResetInputAxes();
		}
	}
	
	/// <summary>
	/// Games the ready.
	/// </summary>
	public void gameReady()
	{
		// For example, with myCoin 500 and itemPrice 800 the manager gets notEnoughCoin and
		// nothing is charged. Otherwise the total is sent to setCoin as a negative amount.
		if( jsGameManager.myCoin < itemPrice )
		{
			manager.SendMessage("notEnoughCoin", null, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			manager.SendMessage("setCoin", itemPrice*(-1), SendMessageOptions.DontRequireReceiver);
			manager.SendMessage("gameReady", null, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	/// <summary>
	/// Uses the item.
	/// </summary>
	/// <param name='num'>
	/// Number.
	/// </param>
	public void useItem( int num )
	{
		int price = 0 ;
		
		if( num == 1 )
		{
			price = jsGameManager.item1Price ;
			if( !useItem_1 )
			{	
				itemBtn1.SendMessage("setUse", num, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				// The first click on an item adds its price and the second subtracts it. With
				// item1Price 300 the total goes 0, 300, 0. The flag flips only after the price is
				// applied.
				price *= -1 ;
				itemBtn1.SendMessage("reSetUse", num, SendMessageOptions.DontRequireReceiver);
			}
			setItemPrice( price );
			
			useItem_1 = useItem_1 == true? false : true ;
			
			manager.SendMessage("setUseItem", 4, SendMessageOptions.DontRequireReceiver);
		}
		
		if( num == 2 )
		{
			price = jsGameManager.item2Price ;
			
			if( !useItem_2 )
			{
				itemBtn2.SendMessage("setUse", num, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				price *= -1 ;
				itemBtn2.SendMessage("reSetUse", num, SendMessageOptions.DontRequireReceiver);
			}
			
			setItemPrice( price );
			useItem_2 = useItem_2 == true? false : true ;
			
			manager.SendMessage("setUseItem", 1, SendMessageOptions.DontRequireReceiver);
		}
		
		if( num == 3 )
		{
			price = jsGameManager.item3Price ;
			
			if( !useItem_3 )
			{
				itemBtn3.SendMessage("setUse", num, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				price *= -1 ;
				itemBtn3.SendMessage("reSetUse", num, SendMessageOptions.DontRequireReceiver);
			}
			setItemPrice( price );
			useItem_3 = useItem_3 == true? false : true ;
			manager.SendMessage("setUseItem", 2, SendMessageOptions.DontRequireReceiver);
		}
		
		
		if( num == 4 )
		{
			price = jsGameManager.item4Price ;
			
			if( !useItem_4 )
			{
				itemBtn4.SendMessage("setUse", num, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				price *= -1 ;
				itemBtn4.SendMessage("reSetUse", num, SendMessageOptions.DontRequireReceiver);
			}
			
			setItemPrice( price );
			useItem_4 = useItem_4 == true? false : true ;
			manager.SendMessage("setUseItem", 3, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Gotos the review.
	/// </summary>
	public void gotoReview()
	{
		// Adds 1000 coins and closes the popup before writing review.txt, which stops
		// initItemSelect from showing the popup again.
		manager.SendMessage("setCoin", 1000, SendMessageOptions.DontRequireReceiver);
		closeReview();
		
		StreamWriter sw = new StreamWriter( jsDataManager.fileName + "/review.txt" ) ;
		sw.WriteLine( "0" );
		sw.Flush();
		sw.Close();
		
		// Opens the app's store page.
		Application.OpenURL("market://details?id=com.example.bubbleShooter");
	}
	
	public void closeReview()
	{
		isReview = false;
		reviewPopup.SetActive(false);
		reviewBg.SetActive(false);
	}
}
