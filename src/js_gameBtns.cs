/*
 * Click handler shared by the game screen's buttons: OnClick picks its action from the name of the
 * object it sits on and forwards it by SendMessage to the GameManager or the play panel, both
 * found by name in Start. Most actions play a sound effect first, and pause, bubble change and the
 * item buttons act only while js_gamePlay.gameStage is GAME.PLAY. For items, the message depends
 * on jsGameManager's flag for that item: useItem with 10 plus the slot when set, addItem with the
 * slot itself when not.
 */
using UnityEngine;
using UnityScript;
public class js_gameBtns : MonoBehaviour
{
    public GameObject manager;
    public GameObject playLayer;
    
    public void Start ()
    {
        // These lookups replace any value set in the inspector; if an object of that name is
        // missing, the field is null and the later SendMessage on it throws.
        this.manager = GameObject.Find("GameManager");
        this.playLayer = GameObject.Find("07_Panel_gamePlay");
    }
    
    public void Update ()
    {
    }
    
    public void OnClick ()
    {
        // The tutorial button is not gated on the game stage and plays no sound.
        if(this.gameObject.name == "tutorialBtn")
        {
            // DontRequireReceiver keeps the call silent when no component on the target has a
            // method of that name.
            this.playLayer.SendMessage("tutorialBtnTouch", null, SendMessageOptions.DontRequireReceiver);
        }
        if(this.gameObject.name == "pauseBtn" && js_gamePlay.gameStage == GAME.PLAY)
        {
            jsAudioManager.playEff(12);
            this.manager.SendMessage("gamePause", null, SendMessageOptions.DontRequireReceiver);
        }
        if(this.gameObject.name == "changeBubbleBtn" && js_gamePlay.gameStage == GAME.PLAY)
        {
            jsAudioManager.playEff(12);
            this.playLayer.SendMessage("changeBubble", null, SendMessageOptions.DontRequireReceiver);
        }
        if(this.gameObject.name == "useItembtn1")
        {
            // Without js_gamePlay.s the whole OnClick returns, so the tap does nothing and plays
            // no sound.
            if(js_gamePlay.s == null)
            {
                return;
            }
            if(js_gamePlay.gameStage == GAME.PLAY)
            {
                jsAudioManager.playEff(11);
                if(jsGameManager.useItem_1)
                {
                    // useItem takes 10 plus the slot and addItem the slot itself; slot 3, for
                    // example, sends 13 or 3.
                    this.playLayer.SendMessage("useItem", 11, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    this.playLayer.SendMessage("addItem", 1, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        if(this.gameObject.name == "useItembtn2")
        {
            if(js_gamePlay.s == null)
            {
                return;
            }
            if(js_gamePlay.gameStage == GAME.PLAY)
            {
                jsAudioManager.playEff(11);
                if(jsGameManager.useItem_2)
                {
                    this.playLayer.SendMessage("useItem", 12, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    this.playLayer.SendMessage("addItem", 2, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        if(this.gameObject.name == "useItembtn3")
        {
            if(js_gamePlay.s == null)
            {
                return;
            }
            if(js_gamePlay.gameStage == GAME.PLAY)
            {
                jsAudioManager.playEff(11);
                if(jsGameManager.useItem_3)
                {
                    this.playLayer.SendMessage("useItem", 13, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    this.playLayer.SendMessage("addItem", 3, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        if(this.gameObject.name == "useItembtn4")
        {
            if(js_gamePlay.s == null)
            {
                return;
            }
            if(js_gamePlay.gameStage == GAME.PLAY)
            {
                jsAudioManager.playEff(11);
                if(jsGameManager.useItem_4)
                {
                    this.playLayer.SendMessage("useItem", 14, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    this.playLayer.SendMessage("addItem", 4, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        // Reached only when the block above did not match, so a tap on useItembtn4 is handled
        // once.
        else if(this.gameObject.name == "useItembtn4" && js_gamePlay.gameStage == GAME.PLAY)
        {
            jsAudioManager.playEff(11);
            if(jsGameManager.useItem_4)
            {
                this.playLayer.SendMessage("useItem", 14, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                this.playLayer.SendMessage("addItem", 4, SendMessageOptions.DontRequireReceiver);
            }
        }
        if(this.gameObject.name == "closeBtn")
        {
            jsAudioManager.playEff(11);
            this.playLayer.SendMessage("closeAddItem", null, SendMessageOptions.DontRequireReceiver);
        }
        // buyBtn and closeBtn act in any game stage, forwarding to the play panel's buyItem and
        // closeAddItem.
        if(this.gameObject.name == "buyBtn")
        {
            jsAudioManager.playEff(11);
            this.playLayer.SendMessage("buyItem", null, SendMessageOptions.DontRequireReceiver);
        }
    }
    
    public void Main ()
    {
    }
}
