/*
 * Plays the same pop-and-float effect as the combo bonus for a score label. setScore writes the
 * number into the UILabel on this same object and starts bling, and tween finish events chain
 * bling2, bling3, bling4 and blingEnd, which destroys the object. Only this object's color is
 * faded, since the label lives on it.
 */
using Boo;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
public class js_bubbleScore : MonoBehaviour
{
    
    public void Start ()
    {
    }
    
    public void Update ()
    {
    }
    
    public void setScore ( int val  )
    {
        ((UILabel) this.GetComponent(typeof(UILabel))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, val);
        this.bling();
    }
    
    public void bling ()
    {
        TweenScale ts = (TweenScale) this.gameObject.AddComponent(typeof(TweenScale));
        ts.method = UITweener.Method.Linear;
        ts.style = UITweener.Style.Once;
        ts.eventReceiver = this.gameObject;
        // Grows from 22x25 to 1.3 times that, 28.6x32.5, over 0.1 s, and bling2 shrinks it back.
        ts.from = new Vector3(22, 25, 1);
        ts.to = new Vector3(28.6f, 32.5f, 1);
        ts.callWhenFinished = "bling2";
        ts.duration = 0.1f;
        ts.enabled = true;
    }
    
    public void bling2 ()
    {
        // Removing the spent TweenScale first leaves a single one, so the next step's GetComponent
        // targets the tween just added.
        Destroy((TweenScale) this.gameObject.GetComponent(typeof(TweenScale)));
        TweenScale ts = (TweenScale) this.gameObject.AddComponent(typeof(TweenScale));
        ts.method = UITweener.Method.Linear;
        ts.style = UITweener.Style.Once;
        ts.eventReceiver = this.gameObject;
        ts.from = new Vector3(28.6f, 32.5f, 1);
        ts.to = new Vector3(22, 25, 1);
        ts.callWhenFinished = "bling3";
        ts.duration = 0.1f;
        ts.enabled = true;
    }
    
    public void bling3 ()
    {
        Destroy((TweenScale) this.gameObject.GetComponent(typeof(TweenScale)));
        TweenScale ts = (TweenScale) this.gameObject.AddComponent(typeof(TweenScale));
        ts.method = UITweener.Method.Linear;
        ts.style = UITweener.Style.Once;
        ts.eventReceiver = this.gameObject;
        ts.from = new Vector3(22, 25, 1);
        // Equal from and to give a 0.1 s hold at 22x25 before the rise.
        ts.to = new Vector3(22, 25, 1);
        ts.callWhenFinished = "bling4";
        ts.duration = 0.1f;
        ts.enabled = true;
    }
    
    public void bling4 ()
    {
        Destroy((TweenScale) this.gameObject.GetComponent(typeof(TweenScale)));
        TweenPosition ts = (TweenPosition) this.gameObject.AddComponent(typeof(TweenPosition));
        ts.method = UITweener.Method.Linear;
        ts.style = UITweener.Style.Once;
        ts.eventReceiver = this.gameObject;
        ts.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
        // Moves up 40 units in 0.5 s while the color tween below fades alpha to 0.3 in 0.4 s; only
        // the position tween names blingEnd, so the end waits for the rise.
        ts.to = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + 40, this.transform.localPosition.z);
        ts.callWhenFinished = "blingEnd";
        ts.duration = 0.5f;
        ts.enabled = true;
        TweenColor tc = (TweenColor) this.gameObject.AddComponent(typeof(TweenColor));
        tc.method = UITweener.Method.Linear;
        tc.style = UITweener.Style.Once;
        tc.eventReceiver = this.gameObject;
        tc.from = new Color(1, 1, 1, 1);
        tc.to = new Color(1, 1, 1, 0.3f);
        tc.duration = 0.4f;
        tc.enabled = true;
    }
    
    public void blingEnd ()
    {
        Destroy((TweenPosition) this.gameObject.GetComponent(typeof(TweenPosition)));
        Destroy((TweenColor) this.gameObject.GetComponent(typeof(TweenColor)));
        // The tweens go first, then the object itself, about 0.8 s after setScore.
        Destroy(this.gameObject);
    }
    
    public void Main ()
    {
    }
}
