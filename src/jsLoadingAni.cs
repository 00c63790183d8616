/*
 * Plays the "motion" clip on one loading animal; nextAni tells 0_Panel_loading to move on to the
 * next animal, and stopAni stops the clip and resets local y to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class jsLoadingAni : MonoBehaviour
{
    public GameObject parent;

    public jsLoadingAni()
    {
    }

    public virtual void Start()
    {
        parent = GameObject.Find("0_Panel_loading");
    }

    public virtual void Update()
    {
    }

    public virtual void playAni()
    {
        animation.Play("motion");
    }

    public virtual void stopAni()
    {
        animation.Stop();
        Vector3 position = transform.localPosition;
        position.y = 0;
        transform.localPosition = position;
    }

    public virtual void nextAni()
    {
        parent.SendMessage("nextBoundAni", null, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
