/*
 * Drives the four item slots at the bottom of the play screen, each made of a button, a badge
 * sprite and an icon sprite wired in the inspector. enabledItem switches a slot to its available
 * look, and disabledItem or useItem switch it to the add look; each also writes that slot's
 * private flag. btnDisable turns clicks on all four buttons on or off together, and
 * disabledAllItem resets every slot. Icons are offset by one: slot 1 shows icon_2, slot 2 icon_3,
 * slot 3 icon_4 and slot 4 icon_1, the same pairing the purchase pop-up uses for items 1 to 4.
 */
using UnityEngine;
using Boo;
using Boo.Lang.Runtime;
using UnityScript;
public class js_bottom : MonoBehaviour
{
    /// <summary>
    /// Clickable buttons for slots 1 to 4; only btnDisable changes their isEnabled.
    /// </summary>
    public UIButton item_1;
    public UIButton item_2;
    public UIButton item_3;
    public UIButton item_4;
    /// <summary>
    /// Set true by enabledItem and false by disabledItem or useItem for the same slot; no method
    /// here reads them.
    /// </summary>
    private bool isEnabledItem1;
    private bool isEnabledItem2;
    private bool isEnabledItem3;
    private bool isEnabledItem4;
    /// <summary>
    /// Badge per slot: the number sprite at 38x25 when available, the add sprite at 36x37
    /// otherwise, with the size written through transform.localScale.
    /// </summary>
    public UISprite isEnabledItemCount1;
    public UISprite isEnabledItemCount2;
    public UISprite isEnabledItemCount3;
    public UISprite isEnabledItemCount4;
    /// <summary>
    /// Icon per slot, switched between its plain sprite and the _disable variant.
    /// </summary>
    public UISprite item1;
    public UISprite item2;
    public UISprite item3;
    public UISprite item4;
    
    public void Awake ()
    {
    }
    
    public void Start ()
    {
    }
    
    public void Update ()
    {
    }
    
    /// <summary>
    /// Runs disabledItem for slots 1 to 4 in order, so every badge and icon takes the add look; the
    /// buttons' isEnabled is left as it was.
    /// </summary>
    public void disabledAllItem ()
    {
        this.disabledItem(1);
        this.disabledItem(2);
        this.disabledItem(3);
        this.disabledItem(4);
    }
    
    /// <summary>
    /// yn true sets isEnabled on all four buttons and false clears it; sprites and flags are
    /// untouched.
    /// </summary>
    public void btnDisable ( bool yn  )
    {
        if(yn)
        {
            this.item_1.isEnabled = true;
            this.item_2.isEnabled = true;
            this.item_3.isEnabled = true;
            this.item_4.isEnabled = true;
        }
        else
        {
            this.item_1.isEnabled = false;
            this.item_2.isEnabled = false;
            this.item_3.isEnabled = false;
            this.item_4.isEnabled = false;
        }
    }
    
    /// <summary>
    /// Switches one slot to the "add more" look: the badge becomes the add sprite at 36x37 and the
    /// icon its disabled variant. Any slot outside 1 to 4 changes nothing.
    /// </summary>
    public void disabledItem ( int slot  )
    {
        // Vector3 is a struct, so the scale is copied, changed and written back; assigning
        // transform.localScale.x directly would not compile.
        Vector3 scale;
        switch(slot)
        {
        case 1:
            this.isEnabledItem1 = false;
            this.isEnabledItemCount1.spriteName = "item_add_but";
            scale = this.isEnabledItemCount1.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount1.transform.localScale = scale;
            this.item1.spriteName = "icon_2_sm_disable";
            break;
        case 2:
            this.isEnabledItem2 = false;
            this.isEnabledItemCount2.spriteName = "item_add_but";
            scale = this.isEnabledItemCount2.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount2.transform.localScale = scale;
            this.item2.spriteName = "icon_3_sm_disable";
            break;
        case 3:
            this.isEnabledItem3 = false;
            this.isEnabledItemCount3.spriteName = "item_add_but";
            scale = this.isEnabledItemCount3.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount3.transform.localScale = scale;
            this.item3.spriteName = "icon_4_sm_disable";
            break;
        case 4:
            this.isEnabledItem4 = false;
            this.isEnabledItemCount4.spriteName = "item_add_but";
            scale = this.isEnabledItemCount4.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount4.transform.localScale = scale;
            this.item4.spriteName = "icon_1_sm_disable";
            break;
        }
    }
    
    /// <summary>
    /// Works like disabledItem, except that for slot 4 it also moves the badge to local x -537,
    /// keeping y and z. A slot outside 1 to 4 changes nothing.
    /// </summary>
    public void useItem ( int slot  )
    {
        Vector3 scale;
        switch(slot)
        {
        case 1:
            this.isEnabledItem1 = false;
            this.isEnabledItemCount1.spriteName = "item_add_but";
            scale = this.isEnabledItemCount1.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount1.transform.localScale = scale;
            this.item1.spriteName = "icon_2_sm_disable";
            break;
        case 2:
            this.isEnabledItem2 = false;
            this.isEnabledItemCount2.spriteName = "item_add_but";
            scale = this.isEnabledItemCount2.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount2.transform.localScale = scale;
            this.item2.spriteName = "icon_3_sm_disable";
            break;
        case 3:
            this.isEnabledItem3 = false;
            this.isEnabledItemCount3.spriteName = "item_add_but";
            scale = this.isEnabledItemCount3.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount3.transform.localScale = scale;
            this.item3.spriteName = "icon_4_sm_disable";
            break;
        case 4:
            this.isEnabledItem4 = false;
            this.isEnabledItemCount4.spriteName = "item_add_but";
            scale = this.isEnabledItemCount4.transform.localScale;
            scale.x = 36;
            scale.y = 37;
            this.isEnabledItemCount4.transform.localScale = scale;
            // The position is copied, given the new x and written back whole; enabledItem sets
            // only sprite and scale, so it does not move the badge back.
            Vector3 position = this.isEnabledItemCount4.transform.localPosition;
            position.x = -537;
            this.isEnabledItemCount4.transform.localPosition = position;
            this.item4.spriteName = "icon_1_sm_disable";
            break;
        }
    }
    
    /// <summary>
    /// Reverses disabledItem: the flag becomes true, the badge becomes icon_num_1 at 38x25 and the
    /// icon gets its plain sprite. No count is passed in, so the badge always shows the same
    /// sprite. A slot outside 1 to 4 changes nothing.
    /// </summary>
    public void enabledItem ( int slot  )
    {
        Vector3 scale;
        switch(slot)
        {
        case 1:
            this.isEnabledItem1 = true;
            this.isEnabledItemCount1.spriteName = "icon_num_1";
            scale = this.isEnabledItemCount1.transform.localScale;
            scale.x = 38;
            scale.y = 25;
            this.isEnabledItemCount1.transform.localScale = scale;
            this.item1.spriteName = "icon_2_sm";
            break;
        case 2:
            this.isEnabledItem2 = true;
            this.isEnabledItemCount2.spriteName = "icon_num_1";
            scale = this.isEnabledItemCount2.transform.localScale;
            scale.x = 38;
            scale.y = 25;
            this.isEnabledItemCount2.transform.localScale = scale;
            this.item2.spriteName = "icon_3_sm";
            break;
        case 3:
            this.isEnabledItem3 = true;
            this.isEnabledItemCount3.spriteName = "icon_num_1";
            scale = this.isEnabledItemCount3.transform.localScale;
            scale.x = 38;
            scale.y = 25;
            this.isEnabledItemCount3.transform.localScale = scale;
            this.item3.spriteName = "icon_4_sm";
            break;
        case 4:
            this.isEnabledItem4 = true;
            this.isEnabledItemCount4.spriteName = "icon_num_1";
            scale = this.isEnabledItemCount4.transform.localScale;
            scale.x = 38;
            scale.y = 25;
            this.isEnabledItemCount4.transform.localScale = scale;
            this.item4.spriteName = "icon_1_sm";
            break;
        }
    }
    
    /// <summary>
    /// Like Awake, Start and Update this is empty, so the class acts only when its public methods
    /// are called.
    /// </summary>
    public void Main ()
    {
    }
}
