/*
 * Shows a combo bonus number that pops, pauses, floats up while fading, then removes its own
 * object. setScore writes the text and starts bling, and from there each step adds an NGUI tween
 * whose callWhenFinished names the next method, so bling2, bling3, bling4 and blingEnd follow from
 * the tweens' finish events. The run takes 0.1 + 0.1 + 0.1 + 0.5 = 0.8 seconds.
 */
using Boo;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
public class js_bubbleComboBonus : MonoBehaviour
{
    /// <summary>
    /// Number label; bling4 fades it with its own TweenColor added to the label's object.
    /// </summary>
    public UILabel txt;
    
    public void Start ()
    {
    }
    
    public void Update ()
    {
    }
    
    public void setScore ( int val  )
    {
        // Concatenating with the empty string gives val's decimal text, e.g. 25 shows "25".
        this.txt.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, val);
        this.bling();
    }
    
    public void bling ()
    {
        TweenScale ts = (TweenScale) this.gameObject.AddComponent(typeof(TweenScale));
        ts.method = UITweener.Method.Linear;
        ts.style = UITweener.Style.Once;
        ts.eventReceiver = this.gameObject;
        // Grows from 217x23 to 1.3 times that, 282.1x29.9, in 0.1 s; bling2 shrinks it back.
        ts.from = new Vector3(217, 23, 1);
        ts.to = new Vector3(282.1f, 29.9f, 1);
        ts.callWhenFinished = "bling2";
        ts.duration = 0.1f;
        ts.enabled = true;
    }
    
    public void bling2 ()
    {
        // The spent tween is removed before the next is added, so the following step's
        // GetComponent finds the TweenScale just added.
        Destroy((TweenScale) this.gameObject.GetComponent(typeof(TweenScale)));
        TweenScale ts = (TweenScale) this.gameObject.AddComponent(typeof(TweenScale));
        ts.method = UITweener.Method.Linear;
        ts.style = UITweener.Style.Once;
        ts.eventReceiver = this.gameObject;
        ts.from = new Vector3(282.1f, 29.9f, 1);
        ts.to = new Vector3(217, 23, 1);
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
        ts.from = new Vector3(217, 23, 1);
        // From and to are equal, so this tween only holds the size for 0.1 s before bling4.
        ts.to = new Vector3(217, 23, 1);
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
        // Rises 40 units from the current local position over 0.5 s; only this tween names
        // blingEnd, so the end comes after the 0.4 s fades to alpha 0.3 have finished.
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
        TweenColor tc2 = (TweenColor) this.txt.gameObject.AddComponent(typeof(TweenColor));
        tc2.method = UITweener.Method.Linear;
        tc2.style = UITweener.Style.Once;
        tc2.eventReceiver = this.gameObject;
        tc2.from = new Color(1, 1, 1, 1);
        tc2.to = new Color(1, 1, 1, 0.3f);
        tc2.duration = 0.4f;
        tc2.enabled = true;
    }
    
    public void blingEnd ()
    {
        Destroy((TweenPosition) this.gameObject.GetComponent(typeof(TweenPosition)));
        Destroy((TweenColor) this.gameObject.GetComponent(typeof(TweenColor)));
        Destroy(this.gameObject);
    }
    
    public void Main ()
    {
    }
}
