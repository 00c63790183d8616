/*
 * Runs the loading screen. Start sets up the more-games manager, plays the first animal animation
 * and hides the three progress dots. Each call to nextBoundAni moves on to the next animal object
 * and shows one more dot at steps 2, 4 and 6. After the eighth animal it goes back to the first
 * and hides the dots. Update adds up time, and once more than 3 seconds have passed and
 * jsDataManager.moregameLoading is 1, it removes the loader one time. It then opens either the
 * more-games page or the menu through the GameManager object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsLoading : MonoBehaviour
{
    public GameObject aniObject;

    public GameObject dot1;

    public GameObject dot2;

    public GameObject dot3;

    public GameObject titleImg;

    public GameObject moregameManager;

    /// <summary>
    /// Picks the object named "loading_" plus this number, which cycles from 1 to 8 because 9 wraps
    /// back to 1.
    /// </summary>
    public int animalNum;

    public float loadingTime;

    /// <summary>
    /// Latch that lets the hand-off in Update run once, even though Update keeps running
    /// afterwards.
    /// </summary>
    public bool delete;

    public bool startLoading;

    public jsLoading()
    {
        animalNum = 1;
        startLoading = true;
    }

    public virtual void Start()
    {
        Moregames.MoregameManager.Instance.InitMoregame();
        findAndPlay();
        dotScale();
    }

    public virtual void Update()
    {
        if (startLoading)
        {
            loadingTime += Time.deltaTime;
            if (loadingTime > 3 && !delete && jsDataManager.moregameLoading == 1)
            {
                delete = true;
                // Find only returns an active object with this exact name; the messages below need
                // it to exist.
                GameObject gameManager = GameObject.Find("GameManager");
                gameManager.SendMessage("deleteLoader", null, SendMessageOptions.DontRequireReceiver);
                titleImg.SetActive(false);
                // At an excuteNum of 4 or more, the more-games page is shown only when
                // startLoading is still 0; it is set to 1 and saved first, so later runs open
                // the menu.
                if (jsDataManager.excuteNum >= 4 && jsDataManager.startLoading == 0)
                {
                    if (jsDataManager.startLoading == 0)
                    {
                        jsDataManager.startLoading = 1;
                        GameObject.Find("DataManager").SendMessage("saveOptionDataFile", null, SendMessageOptions.
                            DontRequireReceiver);
                        gameManager.SendMessage("viewmoreGames", null, SendMessageOptions.DontRequireReceiver);
                        gameManager.SendMessage("hideMenu", null, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else
                {
                    // Reached when excuteNum is below 4, or when startLoading has already been set
                    // by an earlier run.
                    gameManager.SendMessage("viewMenu", null, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    public virtual void preloading()
    {
    }

    public virtual void preloadingStop()
    {
    }

    public virtual void nextBoundAni()
    {
        animalNum++;
        if (animalNum == 2)
        {
            dot1.SetActive(true);
        }
        if (animalNum == 4)
        {
            dot2.SetActive(true);
        }
        if (animalNum == 6)
        {
            dot3.SetActive(true);
        }
        // Trace: with animalNum at 8, the next call makes it 9, resets it to 1 and hides the dots,
        // so findAndPlay plays loading_1 again.
        if (animalNum == 9)
        {
            animalNum = 1;
            dotScale();
        }
        findAndPlay();
    }

    public virtual void findAndPlay()
    {
        // Concatenation gives names such as "loading_3"; that object must be in the scene and
        // active, because Find returns null otherwise.
        aniObject = GameObject.Find(RuntimeServices.op_Addition("loading_", animalNum));
        aniObject.SendMessage("playAni", null, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void dotScale()
    {
        dot1.SetActive(false);
        dot2.SetActive(false);
        dot3.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
