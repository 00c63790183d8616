/*
 * Builds a dotted aiming guide from 30 dots made from the pfGuideDot prefab and keeps all of them
 * in arr. Awake stacks the dots in a column under this object and lifts every dot from index 7 up
 * by 1200 units, so only the first seven show. use and reset move those dots down or up by 1200
 * and set useItem to match. Each of them shifts from the current y, so the offsets cancel only
 * when the two calls alternate. setAngle lays all 30 dots along a ray from (295, 150), mirrors
 * them at x = 0 and x = 590, and hides dots 7 and up again while useItem is false.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jsGuide : MonoBehaviour
{
    /// <summary>
    /// Holds the dots in index order; use, reset and setAngle read indices 0 to 29 and cast them
    /// back to GameObject, so Awake must run before any of them.
    /// </summary>
    public UnityScript.Lang.Array arr;

    public int collNum;

    public bool useItem;

    public jsGuide()
    {
    }

    public virtual void Awake()
    {
        arr = new UnityScript.Lang.Array();
        for (int i = 0; i < 30; i++)
        {
            GameObject dot = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/pfGuideDot")) as GameObject;
            dot.transform.parent = transform;
            dot.transform.localScale = new Vector3(10, 10, 10);
            // Dot i sits at y = 150 + (i + 1) * 35, so dot 0 is at 185 and dot 6 at 395.
            dot.transform.localPosition = new Vector3(295, 150 + (i + 1) * 35, -1);
            // Concatenating with the empty string names each dot after its index, for example "0".
            dot.name = RuntimeServices.op_Addition(string.Empty, i);
            arr.push(dot);
            // Dots 7 and above start 1200 units higher, which puts them out of view until use
            // moves them down.
            if (i >= 7)
            {
                float y = dot.transform.localPosition.y + 1200;
                Vector3 position = dot.transform.localPosition;
                position.y = y;
                dot.transform.localPosition = position;
            }
        }
    }

    public virtual void Start()
    {
    }

    public virtual void use()
    {
        useItem = true;
        for (int i = 0; i < 30; i++)
        {
            GameObject dot = (GameObject)arr[i];
            if (i >= 7)
            {
                float y = dot.transform.localPosition.y - 1200;
                Vector3 position = dot.transform.localPosition;
                position.y = y;
                dot.transform.localPosition = position;
            }
        }
    }

    public virtual void reset()
    {
        useItem = false;
        for (int i = 0; i < 30; i++)
        {
            GameObject dot = (GameObject)arr[i];
            if (i >= 7)
            {
                float y = dot.transform.localPosition.y + 1200;
                Vector3 position = dot.transform.localPosition;
                position.y = y;
                dot.transform.localPosition = position;
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual void setCollNum(int num)
    {
    }

    public virtual void setAngle(float ang)
    {
        collNum = 0;
        float x = 295;
        float y = 150;
        for (int i = 0; i < 30; i++)
        {
            GameObject dot = (GameObject)arr[i];
            dot.SetActive(true);
            // Adding 1.5707 (about π/2) makes an angle of 0 point straight up: cos is about 0 and
            // sin about 1. The sums run on from (295, 150), so dot i lands at 295 + 35(i + 1)cos
            // and 150 + 35(i + 1)sin.
            x += 35 * Mathf.Cos(ang + 1.5707f);
            y += 35 * Mathf.Sin(ang + 1.5707f);
            int reflectedX;
            Vector3 position = dot.transform.localPosition;
            position.x = x;
            dot.transform.localPosition = position;
            position = dot.transform.localPosition;
            position.y = y;
            dot.transform.localPosition = position;
            // The mirroring is applied only to the dot's position, and x keeps its unmirrored sum.
            // Later dots therefore mirror the straight path, for example x = -20 gives 20.
            if (x >= 0)
            {
            }
            else
            {
                reflectedX = (int)(x * -1);
                position = dot.transform.localPosition;
                position.x = reflectedX;
                dot.transform.localPosition = position;
            }
            // Past the right edge, x becomes 1180 - x after truncation to int, so 600 becomes 580.
            if (x <= 590)
            {
            }
            else
            {
                reflectedX = (int)(590 - (x - 590));
                position = dot.transform.localPosition;
                position.x = reflectedX;
                dot.transform.localPosition = position;
            }
            // y was just set to an absolute value, so the 1200 offset that hides the dot has to be
            // added again on every call.
            if (!useItem && i >= 7)
            {
                float hiddenY = dot.transform.localPosition.y + 1200;
                position = dot.transform.localPosition;
                position.y = hiddenY;
                dot.transform.localPosition = position;
            }
        }
    }

    public virtual void Main()
    {
    }
}
