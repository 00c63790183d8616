/*
 * Script for one of the four item buttons on the item-select panel. init resets the background and
 * shows the item's price from jsGameManager. setUse and reSetUse switch between the selected and
 * unselected background when js_ItemSelect.useItem calls them. A click forwards the button's
 * number, taken from its object name, to the panel's useItem.
 */
using UnityEngine;
[System.Serializable]
public class js_ItemBtn : MonoBehaviour {

	public GameObject item;
	
	public GameObject manager;
	
	public UISlicedSprite bg;
	public UISprite coinImg;
	public UILabel costTxt;
	public UISprite itemIcon ;
	
	public void init( int btnNum )
	{
		bg.spriteName = "icon_but_1" ;
		coinImg.enabled = true ;
		
		// A btnNum outside 1 to 4 leaves the cost text unchanged.
		if( btnNum == 1 )
		costTxt.text = "" + jsGameManager.item1Price  ;
		else if( btnNum == 2 )
		costTxt.text = "" + jsGameManager.item2Price  ;
		else if( btnNum == 3 )
		costTxt.text = "" + jsGameManager.item3Price  ;
		else if( btnNum == 4 )
		costTxt.text = "" + jsGameManager.item4Price  ;
	}
	
	
	public void setUse( int btnNum )
	{
		bg.spriteName = "icon_but_2" ;
		
		if( btnNum == 1 )
		itemIcon.spriteName = "icon_1" ;
		if( btnNum == 2 )
		itemIcon.spriteName = "icon_2" ;
		if( btnNum == 3 )
		itemIcon.spriteName = "icon_3" ;
		if( btnNum == 4 )
		itemIcon.spriteName = "icon_4" ;
	}
	
	/// <summary>
	/// btnNum is ignored here, and itemIcon keeps the sprite setUse gave it.
	/// </summary>
	public void reSetUse( int btnNum )
	{
		bg.spriteName = "icon_but_1" ;
	}
	
	
	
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
		// Item clicks are blocked while js_ItemSelect shows its review popup.
		if( js_ItemSelect.isReview ) return;
		
		
		if( gameObject.name == "itemBtn1" )
		{
			jsAudioManager.playEff( 11 ) ;
			item.SendMessage("useItem", 1, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "itemBtn2" )
		{
			jsAudioManager.playEff( 11 ) ;
			item.SendMessage("useItem", 2, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "itemBtn3" )
		{
			jsAudioManager.playEff( 11 ) ;
			item.SendMessage("useItem", 3, SendMessageOptions.DontRequireReceiver);
		}
		
		if( gameObject.name == "itemBtn4" )
		{
			jsAudioManager.playEff( 11 ) ;
			item.SendMessage("useItem", 4, SendMessageOptions.DontRequireReceiver);
		}
	}
}
