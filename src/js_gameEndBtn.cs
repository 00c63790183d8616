/*
 * Handles clicks on the end-of-round buttons, choosing what to do from the name of the GameObject
 * the script sits on. The next and replay buttons first check a shared counter on jsGameManager
 * for the current mode. When it reaches its threshold, they reset the counter, ask ADManager for
 * an interstitial and wait half a second. They then message the GameManager object and request a
 * banner. The list button skips the counter check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class js_gameEndBtn : MonoBehaviour
{
    public GameObject manager;

    public js_gameEndBtn()
    {
    }

    public virtual void Start()
    {
        // The manager is looked up once by name, and OnClick sends to it, so Start must have run
        // before any click.
        this.manager = GameObject.Find("GameManager");
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// The method returns IEnumerator so it can pause after an interstitial. When no ad is due, it
    /// runs straight through without yielding.
    /// </summary>
    public virtual IEnumerator OnClick()
    {
        jsAudioManager.playEff(0xc);
        if (base.gameObject.name == "btn3_next")
        {
            if (jsGameManager.selectedMode == "puzzle")
            {
                // Puzzle mode uses a threshold of 5 and arcade uses 3. For example, nStartGameTime
                // at 5 becomes 0 and shows an ad, while at 4 the code goes straight to the stage
                // message. Other modes never show an ad here.
                if (jsGameManager.nStartGameTime >= 5)
                {
                    jsGameManager.nStartGameTime = 0;
                    GameObject.Find("ADManager").SendMessage("ShowInterstitial", null, SendMessageOptions.DontRequireReceiver);
                    yield return new WaitForSeconds(0.500000f);
                }
            }
            else if ((jsGameManager.selectedMode == "arcade") && (jsGameManager.nStartAcadeGameTime >= 3))
            {
                jsGameManager.nStartAcadeGameTime = 0;
                GameObject.Find("ADManager").SendMessage("ShowInterstitial", null, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.500000f);
            }
            this.manager.SendMessage("GameEnd_nextStage", null, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ADManager").SendMessage("ShowBanner", null, SendMessageOptions.DontRequireReceiver);
        }
        // The button names differ, so at most one of these branches runs per click.
        if (base.gameObject.name == "btn2_replay")
        {
            if (jsGameManager.selectedMode == "puzzle")
            {
                if (jsGameManager.nStartGameTime >= 5)
                {
                    jsGameManager.nStartGameTime = 0;
                    GameObject.Find("ADManager").SendMessage("ShowInterstitial", null, SendMessageOptions.DontRequireReceiver);
                    yield return new WaitForSeconds(0.500000f);
                }
            }
            else if ((jsGameManager.selectedMode == "arcade") && (jsGameManager.nStartAcadeGameTime >= 3))
            {
                jsGameManager.nStartAcadeGameTime = 0;
                GameObject.Find("ADManager").SendMessage("ShowInterstitial", null, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.500000f);
            }
            this.manager.SendMessage("GameEnd_replay", null, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ADManager").SendMessage("ShowBanner", null, SendMessageOptions.DontRequireReceiver);
        }
        if (base.gameObject.name == "btn1_list")
        {
            this.manager.SendMessage("GameEnd_backToMenuBtn", null, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("ADManager").SendMessage("ShowBanner", null, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
