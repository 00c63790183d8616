/*
 * Lays out a tutorial overlay for a numbered step and tells the play panel when a timed step is
 * over. init picks one block by step number, swaps the caption and arrow sprites, and places the
 * arrow and an anchor object. In every block the button is then placed on the anchor and the hand
 * is offset from it. Steps 2 and 10 also attach a TweenScale to the caption that does not change
 * its size and, after 2.5 seconds, calls nextTuto or endTuto on this object. Those two methods
 * forward a message to the panel that Start looked up by name, so Start must have found it before
 * either timer ends.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class js_tutorial : MonoBehaviour
{
    /// <summary>
    /// None of these references is assigned in this class. txt, arrow, point, tutorialBtn and hand
    /// are dereferenced in every handled step, and bg only in steps 7 to 10, so each must be set
    /// before the matching init call.
    /// </summary>
    public UISprite bg;
    public UISprite arrow;
    public UISprite hand;
    public UISprite txt;
    public UIButton tutorialBtn;
    /// <summary>
    /// point is the anchor for every step. The button is placed exactly on it, and the hand sits 20
    /// units further along both x and y.
    /// </summary>
    public GameObject point;
    /// <summary>
    /// Filled in by Start and read only by nextTuto and endTuto, which send it messages.
    /// </summary>
    public GameObject playLayer;

    public virtual void Start()
    {
        // GameObject.Find returns an active object with exactly this name, or null if there is
        // none. init never touches playLayer, so a failed lookup only shows up when one of the
        // timers fires.
        playLayer = GameObject.Find("07_Panel_gamePlay");
    }

    /// <summary>
    /// Only steps 0, 2, 4, 6, 7, 8, 9 and 10 have blocks, and any other value, such as 1, 3, 5, 11
    /// or a negative number, changes nothing. The ifs are separate, but their values differ, so at
    /// most one block runs per call.
    /// </summary>
    public virtual void init(int step)
    {
        if (step == 0)
        {
            txt.spriteName = "tuto_7";
            // Every vector is written one axis per statement, and each statement reads the current
            // transform for the other axes. As a result, z is never changed, and x and y are set
            // in two separate steps.
            txt.transform.localScale = new Vector3(246, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 43, txt.transform.localScale.z);
            arrow.transform.localPosition = new Vector3(425, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 640, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(425, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 548, point.transform.localPosition.z);
            // These four button and hand lines read point's position, so they must stay after the
            // point is placed. For step 0 the button lands on (425, 548) and the hand on (445,
            // 568).
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
        }
        if (step == 2)
        {
            txt.spriteName = "tuto_6";
            // The tween added below holds the caption at this 265 x 43 while it runs.
            txt.transform.localScale = new Vector3(265, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 43, txt.transform.localScale.z);
            // Same layout as step 0 but higher up. The arrow goes to (425, 1640) and the anchor to
            // (425, 1548), so the button ends on (425, 1548) and the hand on (445, 1568).
            arrow.transform.localPosition = new Vector3(425, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 1640, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(425, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 1548, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
            // The tween works as a timer. When a Once tween finishes, NGUI's UITweener sends the
            // method named in callWhenFinished to eventReceiver, so nextTuto on this object runs
            // after the delay. A new TweenScale component is added to the caption every time
            // init(2) runs.
            TweenScale tweenScale1 = (TweenScale)txt.gameObject.AddComponent(typeof(TweenScale));
            tweenScale1.method = UITweener.Method.Linear;
            tweenScale1.style = UITweener.Style.Once;
            tweenScale1.eventReceiver = gameObject;
            tweenScale1.from = new Vector3(265, 43, 1);
            tweenScale1.to = new Vector3(265, 43, 1);
            tweenScale1.callWhenFinished = "nextTuto";
            tweenScale1.duration = 2.5f;
            tweenScale1.enabled = true;
        }
        if (step == 4)
        {
            // First block to change the arrow sprite. The arrow is placed at x 500, to the left of
            // the anchor at x 613, both at y 530. The button goes to (613, 530) and the hand to
            // (633, 550).
            txt.spriteName = "tuto_5";
            txt.transform.localScale = new Vector3(230, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 40, txt.transform.localScale.z);
            arrow.spriteName = "arrow_right";
            arrow.transform.localPosition = new Vector3(500, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 530, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(613, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 530, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
        }
        if (step == 6)
        {
            // The arrow points down from y 245 toward the anchor at (115, 150), and the arrow is 5
            // units to its right at x 120. The hand ends at (135, 170).
            txt.spriteName = "tuto_4";
            txt.transform.localScale = new Vector3(234, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 40, txt.transform.localScale.z);
            arrow.spriteName = "arrow_down";
            arrow.transform.localPosition = new Vector3(120, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 245, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(115, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 150, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
        }
        if (step == 7)
        {
            // First block to move bg and the caption, which go to y 830 and y 826. A taller 272 x
            // 64 caption is used from here on. The anchor is at (390, 55), so the hand lands on
            // (410, 75).
            bg.transform.localPosition = new Vector3(bg.transform.localPosition.x, 830, bg.transform.localPosition.z);
            txt.spriteName = "tuto_3";
            txt.transform.localPosition = new Vector3(txt.transform.localPosition.x, 826, txt.transform.localPosition.z);
            txt.transform.localScale = new Vector3(272, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 64, txt.transform.localScale.z);
            arrow.spriteName = "arrow_down";
            arrow.transform.localPosition = new Vector3(390, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 160, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(390, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 55, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
        }
        if (step == 8)
        {
            // Identical to step 7 except for the arrow and anchor. The arrow moves to (465, 385)
            // and the anchor to (465, 180), which puts the hand at (485, 200).
            bg.transform.localPosition = new Vector3(bg.transform.localPosition.x, 830, bg.transform.localPosition.z);
            txt.spriteName = "tuto_3";
            txt.transform.localPosition = new Vector3(txt.transform.localPosition.x, 826, txt.transform.localPosition.z);
            txt.transform.localScale = new Vector3(272, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 64, txt.transform.localScale.z);
            arrow.spriteName = "arrow_down";
            arrow.transform.localPosition = new Vector3(465, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 385, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(465, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 180, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
        }
        if (step == 9)
        {
            // Moves bg and the caption to y 1640 and swaps in tuto_4 without setting the caption
            // scale. If step 7 or 8 ran last, the caption therefore keeps 272 x 64 rather than
            // step 6's 234 x 40. Arrow, anchor, button and hand get the same places as in step 7.
            bg.transform.localPosition = new Vector3(bg.transform.localPosition.x, 1640, bg.transform.localPosition.z);
            txt.spriteName = "tuto_4";
            txt.transform.localPosition = new Vector3(txt.transform.localPosition.x, 1640, txt.transform.localPosition.z);
            arrow.spriteName = "arrow_down";
            arrow.transform.localPosition = new Vector3(390, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 160, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(390, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 55, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
        }
        if (step == 10)
        {
            // Returns bg and the caption to y 830 and 826, as in steps 7 and 8. The arrow, anchor
            // and button are placed at y 1640 with x 390, and the hand at (410, 1660).
            bg.transform.localPosition = new Vector3(bg.transform.localPosition.x, 830, bg.transform.localPosition.z);
            txt.spriteName = "tuto_0";
            txt.transform.localPosition = new Vector3(txt.transform.localPosition.x, 826, txt.transform.localPosition.z);
            txt.transform.localScale = new Vector3(272, txt.transform.localScale.y, txt.transform.localScale.z);
            txt.transform.localScale = new Vector3(txt.transform.localScale.x, 64, txt.transform.localScale.z);
            arrow.spriteName = "arrow_down";
            arrow.transform.localPosition = new Vector3(390, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
            arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, 1640, arrow.transform.localPosition.z);
            point.transform.localPosition = new Vector3(390, point.transform.localPosition.y, point.transform.localPosition.z);
            point.transform.localPosition = new Vector3(point.transform.localPosition.x, 1640, point.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(point.transform.localPosition.x, tutorialBtn.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            tutorialBtn.transform.localPosition = new Vector3(tutorialBtn.transform.localPosition.x, point.transform.localPosition.y, tutorialBtn.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(point.transform.localPosition.x + 20, hand.transform.localPosition.y, hand.transform.localPosition.z);
            hand.transform.localPosition = new Vector3(hand.transform.localPosition.x, point.transform.localPosition.y + 20, hand.transform.localPosition.z);
            // This works the same way as the step 2 timer: from equals to, the duration is 2.5
            // seconds, and then endTuto is called through eventReceiver. The tween holds the
            // caption at the 272 x 64 set just above.
            TweenScale tweenScale2 = (TweenScale)txt.gameObject.AddComponent(typeof(TweenScale));
            tweenScale2.method = UITweener.Method.Linear;
            tweenScale2.style = UITweener.Style.Once;
            tweenScale2.eventReceiver = gameObject;
            tweenScale2.from = new Vector3(272, 64, 1);
            tweenScale2.to = new Vector3(272, 64, 1);
            tweenScale2.callWhenFinished = "endTuto";
            tweenScale2.duration = 2.5f;
            tweenScale2.enabled = true;
        }
    }

    /// <summary>
    /// Runs when the step 2 tween finishes. Debug.Log marks it in the console.
    /// </summary>
    public virtual void nextTuto()
    {
        Debug.Log("nextTuto");
        // SendMessage calls a method named tutorial on every script attached to playLayer, passing
        // null. DontRequireReceiver means that no error is raised if none of them has that method,
        // but playLayer itself must not be null.
        playLayer.SendMessage("tutorial", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Runs when the step 10 tween finishes and sends endTutorial to the play panel the same way
    /// nextTuto sends its message. This also requires playLayer to have been found in Start.
    /// </summary>
    public virtual void endTuto()
    {
        playLayer.SendMessage("endTutorial", null, SendMessageOptions.DontRequireReceiver);
    }

}
