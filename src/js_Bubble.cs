/*
 * Holds the state and small motions of one bubble on the play board. A bubble number of -1 marks
 * it as an end bubble. bling runs two 0.05 s TweenPosition steps chained by callWhenFinished,
 * bling to bling2 to blingEnd, which push the bubble sideways and back. playAniThunder marks the
 * bubble cleared, scales it up and starts a shake in Update that ends by calling playAni.
 * reposition and firstReposition slide the bubble vertically by yp. Each of them, like
 * stopBlingMotion, first removes any running tween and snaps the bubble back to vec_ori.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public partial class js_Bubble : MonoBehaviour
{
    public GameObject game;

    public GameObject blind;

    public bool gameOver;

    public int number;

    public bool isJoin;

    public bool endBubble;

    private int bubbleNum;

    private bool isCoinBubble;

    public bool isClear;

    /// <summary>
    /// The direction passed to bling; its components are swapped so the offset is 2 * (vector.y,
    /// -vector.x).
    /// </summary>
    public Vector2 vector;

    /// <summary>
    /// The position recorded when bling starts; it is restored when a tween is cut short.
    /// </summary>
    public Vector2 vec_ori;

    /// <summary>
    /// x at the start of the shake; the shake turns around at posX - 4 and posX + 4.
    /// </summary>
    public float posX;

    /// <summary>
    /// Shake direction: "left", "right" or "center". Update moves the bubble only for the first
    /// two.
    /// </summary>
    public string vec;

    /// <summary>
    /// 0 means no shake; 1 to 4 count the turns; 5 ends the shake.
    /// </summary>
    public int shakeCount;

    public js_Bubble()
    {
        isJoin = true;
        vec = "center";
    }

    public virtual int getBubbleNum()
    {
        return bubbleNum;
    }

    public virtual void setBubbleNum(int num)
    {
        bubbleNum = num;
        // endBubble is set for -1 and is not cleared if a different number is set later.
        if (num == -1)
        {
            endBubble = true;
        }
    }

    public virtual int getAnimalNum()
    {
        return number;
    }

    public virtual bool cleared()
    {
        return isClear;
    }

    public virtual void setCleard()
    {
        isClear = true;
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        blind.SetActive(false);
        game = GameObject.Find("07_Panel_gamePlay");
    }

    public virtual void blindBubble()
    {
        Debug.Log(RuntimeServices.op_Addition(gameObject.name, "blindBubble"));
        blind.SetActive(true);
    }

    public virtual void animEnd()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void bling(Vector2 vec)
    {
        // Recorded before the tween moves the bubble, so reposition and stopBlingMotion can put it
        // back here.
        vec_ori = new Vector2(transform.localPosition.x, transform.localPosition.y);
        vector = vec;
        // NGUI calls the method named in callWhenFinished on eventReceiver, which is how the two
        // steps chain on this object.
        TweenPosition tweenPosition = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
        tweenPosition.method = UITweener.Method.Linear;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.from = new Vector3(transform.localPosition.x, transform.localPosition.y,
                                         transform.localPosition.z);
        // Trace: vector (0, 1) moves the bubble 2 units right, and vector (1, 0) moves it 2 units
        // down.
        tweenPosition.to = new Vector3(transform.localPosition.x + vector.y * 2,
                                       transform.localPosition.y - vector.x * 2,
                                       transform.localPosition.z);
        tweenPosition.callWhenFinished = "bling2";
        tweenPosition.duration = 0.05f;
        tweenPosition.enabled = true;
    }

    public virtual void bling2()
    {
        // Removes the finished first step before adding the return tween, so each step works with
        // a single TweenPosition.
        UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
        TweenPosition tweenPosition = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
        tweenPosition.method = UITweener.Method.Linear;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.from = new Vector3(transform.localPosition.x, transform.localPosition.y,
                                         transform.localPosition.z);
        // Starts from where the first step ended and subtracts the same offset, which brings the
        // bubble back to its starting point.
        tweenPosition.to = new Vector3(transform.localPosition.x - vector.y * 2,
                                       transform.localPosition.y + vector.x * 2,
                                       transform.localPosition.z);
        tweenPosition.callWhenFinished = "blingEnd";
        tweenPosition.duration = 0.05f;
        tweenPosition.enabled = true;
    }

    public virtual void blingEnd()
    {
        UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
    }

    public virtual void playAniThunder()
    {
        isClear = true;
        // The scale is multiplied rather than set, so a repeated call makes the bubble larger each
        // time.
        transform.localScale = transform.localScale * 1.2f;
        posX = transform.localPosition.x;
        vec = "left";
        shakeCount = 1;
    }

    public virtual void Update()
    {
        if (shakeCount == 0)
        {
            return;
        }
        // Trace: the bubble moves 1.5 units per frame. Going left it passes posX - 4 at -4.5 and
        // turns right, which makes the count 2. It turns again past +4, making 3, and so on. At 5
        // it stops near posX + 4.5, not at posX.
        if (shakeCount == 5)
        {
            shakeCount = 0;
            vec = "center";
            playAni();
        }
        else
        {
            if (vec == "left")
            {
                float x = transform.localPosition.x - 1.5f;
                Vector3 position = transform.localPosition;
                position.x = x;
                transform.localPosition = position;
                if (transform.localPosition.x < posX - 4)
                {
                    vec = "right";
                    shakeCount++;
                }
            }
            else if (vec == "right")
            {
                float x = transform.localPosition.x + 1.5f;
                Vector3 position = transform.localPosition;
                position.x = x;
                transform.localPosition = position;
                if (transform.localPosition.x > posX + 4)
                {
                    vec = "left";
                    shakeCount++;
                }
            }
        }
    }

    public virtual void reposition(float yp)
    {
        // Checks for any TweenPosition; a bling cut short here would otherwise leave the bubble
        // offset from vec_ori.
        if (gameObject.GetComponent(typeof(TweenPosition)))
        {
            UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
            float x = vec_ori.x;
            Vector3 position = transform.localPosition;
            position.x = x;
            transform.localPosition = position;
            float y = vec_ori.y;
            position = transform.localPosition;
            position.y = y;
            transform.localPosition = position;
            blingEnd();
        }
        // Moves from the current position by yp, so y 300 with yp -50 ends at 250 after 0.3 s.
        TweenPosition tweenPosition = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
        tweenPosition.method = UITweener.Method.Linear;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.from = new Vector3(transform.localPosition.x, transform.localPosition.y,
                                         transform.localPosition.z);
        tweenPosition.to = new Vector3(transform.localPosition.x,
                                       transform.localPosition.y + yp,
                                       transform.localPosition.z);
        tweenPosition.callWhenFinished = "repositionEnd";
        tweenPosition.duration = 0.3f;
        tweenPosition.enabled = true;
    }

    public virtual void firstReposition(float yp)
    {
        if (gameObject.GetComponent(typeof(TweenPosition)))
        {
            UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
            float x = vec_ori.x;
            Vector3 position = transform.localPosition;
            position.x = x;
            transform.localPosition = position;
            float y = vec_ori.y;
            position = transform.localPosition;
            position.y = y;
            transform.localPosition = position;
            blingEnd();
        }
        TweenPosition tweenPosition = (TweenPosition)gameObject.AddComponent(typeof(TweenPosition));
        tweenPosition.method = UITweener.Method.Linear;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.eventReceiver = gameObject;
        tweenPosition.from = new Vector3(transform.localPosition.x, transform.localPosition.y,
                                         transform.localPosition.z);
        tweenPosition.to = new Vector3(transform.localPosition.x,
                                       transform.localPosition.y + yp,
                                       transform.localPosition.z);
        tweenPosition.callWhenFinished = "repositionEnd";
        // Same slide as reposition, but it lasts 1 s.
        tweenPosition.duration = 1;
        tweenPosition.enabled = true;
    }

    public virtual void repositionEnd()
    {
        UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
    }

    /// <summary>
    /// Does the same snap-back as reposition but starts no new tween.
    /// </summary>
    public virtual void stopBlingMotion()
    {
        if (gameObject.GetComponent(typeof(TweenPosition)))
        {
            UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(TweenPosition)));
            float x = vec_ori.x;
            Vector3 position = transform.localPosition;
            position.x = x;
            transform.localPosition = position;
            float y = vec_ori.y;
            position = transform.localPosition;
            position.y = y;
            transform.localPosition = position;
            blingEnd();
        }
    }

    public virtual void Main()
    {
    }
}
