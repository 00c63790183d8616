/*
 * While shot is true, moves the bubble along its own up axis in FixedUpdate; stop halts it.
 * AnimalNum is static, so every instance shares it through getAnimalNum.
 */
using System;
using UnityEngine;

[Serializable]
public class js_BubbleShot : MonoBehaviour
{
    public GameObject game;

    public bool shot;

    public bool isColl;

    [NonSerialized]
    public static int AnimalNum;

    public js_BubbleShot()
    {
    }

    static js_BubbleShot()
    {
        AnimalNum = 0;
    }

    public virtual void stop()
    {
        shot = false;
    }

    public virtual void Start()
    {
        game = GameObject.Find("07_Panel_gamePlay");
    }

    public virtual void FixedUpdate()
    {
        if (!shot)
        {
            return;
        }
        // In FixedUpdate, Time.deltaTime is the fixed step, so a step of 0.02 s moves 0.056 units.
        float distance = Time.deltaTime * 2.8f;
        transform.Translate(transform.up * distance, Space.World);
    }

    public virtual int getAnimalNum()
    {
        return AnimalNum;
    }

    public virtual void Main()
    {
    }
}
