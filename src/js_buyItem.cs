/*
 * Fills the purchase pop-up for a chosen item from static values on jsGameManager. initWithItemNum
 * logs the number, then one of four blocks sets the description, shows jsGameManager.myCoin and
 * that item's in-game price, and swaps the picture, sizing it through its transform scale.
 */
using Boo;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
/// <summary>
/// Purchase pop-up contents for item 1 to 4: description, current coins, in-game price and picture.
/// Any other itemNum leaves the previous contents as they were.
/// </summary>
public class js_buyItem : MonoBehaviour
{
    /// <summary>
    /// Description label; its text breaks lines with \n.
    /// </summary>
    public UILabel script;
    public UILabel myCoin;
    public UILabel itemCost;
    public UISprite itemImg;
    
    public void Start ()
    {
    }
    
    public void Update ()
    {
    }
    
    /// <summary>
    /// The four ifs are separate but test different values, so at most one runs; coins and price
    /// are read at call time and are not refreshed afterwards.
    /// </summary>
    public void initWithItemNum ( int itemNum  )
    {
        Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("ItemNum=", itemNum));
        if(itemNum == 1)
        {
            this.script.text = "Pop the\nsurrounding\nbubbles.";
            this.myCoin.text = jsGameManager.myCoin.ToString();
            // The price becomes text by concatenating with the empty string, e.g. 300 shows "300".
            this.itemCost.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, jsGameManager.item1PriceIngame);
            this.itemImg.spriteName = "icon_2";
            Vector3 scale = this.itemImg.transform.localScale;
            // Each picture has its own size, here 89x87; items 2 to 4 use 56x87, 74x82 and 57x79.
            scale.x = 89;
            scale.y = 87;
            this.itemImg.transform.localScale = scale;
        }
        if(itemNum == 2)
        {
            this.script.text = "All bubbles whth\nsame color pop.";
            this.myCoin.text = jsGameManager.myCoin.ToString();
            this.itemCost.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, jsGameManager.item2PriceIngame);
            this.itemImg.spriteName = "icon_3";
            Vector3 scale = this.itemImg.transform.localScale;
            scale.x = 56;
            scale.y = 87;
            this.itemImg.transform.localScale = scale;
        }
        if(itemNum == 3)
        {
            this.script.text = "Revert bubbles\nback to the\nstarting point.";
            this.myCoin.text = jsGameManager.myCoin.ToString();
            this.itemCost.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, jsGameManager.item3PriceIngame);
            this.itemImg.spriteName = "icon_4";
            Vector3 scale = this.itemImg.transform.localScale;
            scale.x = 74;
            scale.y = 82;
            this.itemImg.transform.localScale = scale;
        }
        if(itemNum == 4)
        {
            this.script.text = "Extends your aim,\nwhich helps your \naccuracy.";
            this.myCoin.text = jsGameManager.myCoin.ToString();
            this.itemCost.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, jsGameManager.item4PriceIngame);
            this.itemImg.spriteName = "icon_1";
            Vector3 scale = this.itemImg.transform.localScale;
            scale.x = 57;
            scale.y = 79;
            this.itemImg.transform.localScale = scale;
        }
    }
    
    public void Main ()
    {
    }
}
