// Stand-in for the NGUI widgets and tweens the game uses: labels, sprites, textures, buttons,
// sliders, text lists, and TweenPosition/TweenScale/TweenColor. Widgets only hold what they would
// draw (the host's show prints it); tweens really move their value over their duration and then
// send callWhenFinished to eventReceiver.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

public class UITextList : MonoBehaviour
{
    public readonly System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
    public void Add(string text) { lines.Add(text); }
}

/// <summary>A disabled button gets no click (the host checks isEnabled before it sends OnClick).</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public static class UICamera
{
    public static bool inputHasFocus;
}

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float factor;
    float direction = 1;

    public void Reset()
    {
        factor = 0;
        direction = 1;
    }

    void Update()
    {
        factor += duration > 0 ? direction * Time.deltaTime / duration : 1;
        bool finished = false;
        if (style == Style.Loop && factor > 1) factor -= 1;
        else if (style == Style.PingPong && (factor > 1 || factor < 0))
        {
            factor = Mathf.Clamp(factor, 0, 1);
            direction = -direction;
        }
        else if (style == Style.Once && factor >= 1)
        {
            factor = 1;
            finished = true;
        }
        Sample(Ease(factor));
        if (!finished) return;
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    float Ease(float t)
    {
        switch (method)
        {
            case Method.EaseIn: return 1 - Mathf.Sin(0.5f * Mathf.PI * (1 - t));
            case Method.EaseOut: return Mathf.Sin(0.5f * Mathf.PI * t);
            case Method.EaseInOut: return t - Mathf.Sin(2 * Mathf.PI * t) / (2 * Mathf.PI);
            default: return t;
        }
    }

    protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenColor : UITweener
{
    public Color from = new Color(1, 1, 1, 1), to = new Color(1, 1, 1, 1);
    protected override void Sample(float t)
    {
        var widget = GetComponent<UIWidget>();
        if (widget != null) widget.color = Color.Lerp(from, to, t);
    }
}

/// <summary>Sends functionName to target when clicked (the agreement screens' OK buttons and the
/// exit pop-up's yes button are wired this way in the scene).</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;
    void OnClick() { target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver); }
}
