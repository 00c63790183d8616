/*
 * Slides the top wall vertically with NGUI TweenPosition components. reposition moves it by yp
 * over 0.3 s and removes the tween when it finishes. firstReposition takes 1 s and, when it
 * finishes, sends firstRepositionEnd to 07_Panel_gamePlay before removing its tween. Neither
 * method removes a tween that is still running before adding a new one.
 */
using System;
using UnityEngine;

[Serializable]
public class js_GamePlay_TopWall : MonoBehaviour
{
    public js_GamePlay_TopWall()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void reposition(float yp)
    {
        TweenPosition tweenPosition = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
        tweenPosition.method = UITweener.Method.Linear;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.from = new Vector3(transform.localPosition.x, transform.localPosition.y,
                                         transform.localPosition.z);
        // The target is relative to the current position, so y 400 with yp -35 ends at 365.
        tweenPosition.to = new Vector3(transform.localPosition.x,
                                       transform.localPosition.y + yp,
                                       transform.localPosition.z);
        tweenPosition.callWhenFinished = "repositionEnd";
        tweenPosition.duration = 0.3f;
        tweenPosition.enabled = true;
    }

    public virtual void repositionEnd()
    {
        UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
    }

    public virtual void firstReposition(float yp)
    {
        TweenPosition tweenPosition = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
        tweenPosition.method = UITweener.Method.Linear;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.from = new Vector3(transform.localPosition.x, transform.localPosition.y,
                                         transform.localPosition.z);
        tweenPosition.to = new Vector3(transform.localPosition.x,
                                       transform.localPosition.y + yp,
                                       transform.localPosition.z);
        // NGUI calls this name on eventReceiver when the tween ends, so the string must match the
        // method firstnEnd exactly.
        tweenPosition.callWhenFinished = "firstnEnd";
        tweenPosition.duration = 1;
        tweenPosition.enabled = true;
    }

    public virtual void firstnEnd()
    {
        // The play panel is told the slide is over before the tween component is destroyed.
        GameObject.Find("07_Panel_gamePlay").SendMessage("firstRepositionEnd", null, SendMessageOptions.
                                                         DontRequireReceiver);
        UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
    }

    public virtual void Main()
    {
    }
}
