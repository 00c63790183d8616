using UnityEngine;

public partial class js_Bubble
{
    /// <summary>
    /// A shot bubble only stops on bubbles that still have their collider.
    /// </summary>
    public bool hasCollider = true;

    /// <summary>
    /// Shows kind 1 to 8 or item 11 to 14 and keeps it as the animal number.
    /// </summary>
    public virtual void changeImg(int num)
    {
        number = num;
        ((UISprite)GetComponent(typeof(UISprite))).spriteName = "bubble_" + num + (isCoinBubble ? "_coin" : string.Empty);
    }

    public virtual void setCoinBubble()
    {
        isCoinBubble = true;
        changeImg(number);
    }

    /// <summary>
    /// The preview bubble is never hit by a shot.
    /// </summary>
    public virtual void hitReset()
    {
        delCollider();
    }

    public virtual void delCollider()
    {
        hasCollider = false;
    }

    /// <summary>
    /// Pops the bubble: it is cleared at once and destroyed by animEnd when the "pop" clip ends; a
    /// coin bubble pays its coins to the play panel.
    /// </summary>
    public virtual void playAni()
    {
        isClear = true;
        delCollider();
        if (isCoinBubble)
        {
            transform.parent.SendMessage("getCoin", transform.localPosition, SendMessageOptions.DontRequireReceiver);
        }
        animation.Play("pop");
    }
}
