// Stand-in for 2D Toolkit's tk2dAnimatedSprite: Play(clip) runs the clip for its length (the host
// may give one; a second by default) and then calls animationCompleteDelegate(sprite, clipId).
// Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dAnimatedSprite : MonoBehaviour
{
    public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
    public AnimationCompleteDelegate animationCompleteDelegate;

    public readonly Dictionary<string, float> clipLengths = new Dictionary<string, float>();
    public string playing;
    float elapsed;
    int clipId;

    public void Play(string name)
    {
        playing = name;
        elapsed = 0;
        clipId = name.GetHashCode();
    }

    void Update()
    {
        if (playing == null) return;
        elapsed += Time.deltaTime;
        float length;
        if (!clipLengths.TryGetValue(playing, out length)) length = 1f;
        if (elapsed + 1e-4f < length) return;
        playing = null;
        if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
    }
}
