/*
 * Loads sound clips from Resources by index on first use and plays them through a set of
 * AudioSource components created at startup. Awake adds one looping music source and several
 * effect sources to this game object and stores them in static fields, so the static Play_Music,
 * stopBgm and playEff calls depend on Awake having run first. GetAudioClip turns an index into a
 * path from the name table and caches the loaded clip, and Clear empties that cache. Music and
 * effects are each skipped when the matching jsGameManager flag is off.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class jsAudioManager : MonoBehaviour
{
    [NonSerialized]
    private static bool RandomStart;

    [NonSerialized]
    private static AudioClip[] audio_clips;

    [NonSerialized]
    private static AudioSource bgmPlayer;

    [NonSerialized]
    private static AudioSource effPlayer;

    [NonSerialized]
    private static AudioSource bombEffSound;

    [NonSerialized]
    private static AudioSource thunderEffSound;

    [NonSerialized]
    private static AudioSource springEffSound;

    [NonSerialized]
    private static AudioSource comboEffSound;

    [NonSerialized]
    private static AudioSource readyEffSound;

    [NonSerialized]
    private static AudioSource coinEffSound;

    [NonSerialized]
    private static AudioSource starEffSound;

    [NonSerialized]
    private static Array effArray;

    private int SongNumber;

    private AudioSource Music;

    private float timer;

    private bool play = true;

    /// <summary>
    /// Resource paths; a position in this table is the clip id that Play_Music and playEff take, so
    /// reordering entries changes which sound every caller plays.
    /// </summary>
    [NonSerialized]
    private static Array _audioClipNames = new Array(new object[26]
    {
        "sound/PLAY2ROUND_LIBRARY_CASUAL_2",
        "sound/gamePlay",
        "sound/bombBubble",
        "sound/buyCoinComplete",
        "sound/changeBubble",
        "sound/clearBubble",
        "sound/collideBubble",
        "sound/combo",
        "sound/gameClear",
        "sound/gameOver",
        "sound/getCoin",
        "sound/itemSelect",
        "sound/menuBtn",
        "sound/notEnoughCoin",
        "sound/ready",
        "sound/shotBubble",
        "sound/springBubble",
        "sound/go",
        "sound/thunderBubble",
        "sound/gameOverNarration",
        "sound/starEffect",
        "sound/gameOverResultView",
        "sound/lough1",
        "sound/lough2",
        "sound/lough3",
        "sound/lough4"
    });

    /// <summary>
    /// The sources are static, so a later instance's Awake replaces them and also discards the clip
    /// cache. Music plays at 0.3, quieter than the 0.9 used for most effects.
    /// </summary>
    public virtual void Awake()
    {
        audio_clips = new AudioClip[30];
        bgmPlayer = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        bgmPlayer.volume = 0.3f;
        bgmPlayer.loop = true;
        effPlayer = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        effPlayer.volume = 0.9f;
        effPlayer.loop = false;
        bombEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        bombEffSound.volume = 0.9f;
        bombEffSound.loop = false;
        thunderEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        thunderEffSound.volume = 0.9f;
        thunderEffSound.loop = false;
        springEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        springEffSound.volume = 0.9f;
        springEffSound.loop = false;
        comboEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        comboEffSound.volume = 0.9f;
        comboEffSound.loop = false;
        readyEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        readyEffSound.volume = 1f;
        readyEffSound.loop = false;
        coinEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        coinEffSound.volume = 0.5f;
        coinEffSound.loop = false;
        starEffSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        starEffSound.volume = 0.8f;
        starEffSound.loop = false;
        effArray = new Array();
    }

    /// <summary>
    /// For index 5, the first call finds a null slot, loads "sound/clearBubble" and stores it, and
    /// later calls return the stored clip. If the load returns null, the slot stays null and the
    /// load is tried again on the next call.
    /// </summary>
    public static AudioClip GetAudioClip(int index)
    {
        AudioClip result = audio_clips[index];
        if (result == null)
        {
            result = (Resources.Load((string)_audioClipNames[index]) as AudioClip);
            audio_clips[index] = result;
        }
        return result;
    }

    /// <summary>
    /// Any track already playing is stopped before its clip is replaced, and loop is set again on
    /// each call.
    /// </summary>
    public static void Play_Music(int _index)
    {
        if (!jsGameManager.isBgm)
        {
            return;
        }
        AudioClip audioClip = GetAudioClip(_index);
        if (bgmPlayer.isPlaying)
        {
            bgmPlayer.Stop();
        }
        bgmPlayer.loop = true;
        bgmPlayer.clip = audioClip;
        bgmPlayer.Play();
    }

    public static void stopBgm()
    {
        bgmPlayer.Stop();
    }

    /// <summary>
    /// The switch sends each sound id to its own source so that a category keeps its own volume.
    /// Coins (ids 10 and 8) play at 0.5, ready, go and narration (14, 17, 19) at 1, and the star
    /// effect (20) at 0.8. The combo sound and the four laugh clips (7, 22 to 25) share
    /// comboEffSound. An id with no case, such as 15, falls through to effPlayer.
    /// </summary>
    public static void playEff(int _index)
    {
        if (!jsGameManager.isSound)
        {
            return;
        }
        AudioClip audioClip = GetAudioClip(_index);
        switch (_index)
        {
            case 2:
                bombEffSound.clip = audioClip;
                bombEffSound.PlayOneShot(audioClip);
                break;
            case 18:
                thunderEffSound.clip = audioClip;
                thunderEffSound.PlayOneShot(audioClip);
                break;
            case 16:
                springEffSound.clip = audioClip;
                springEffSound.PlayOneShot(audioClip);
                break;
            case 7:
                comboEffSound.clip = audioClip;
                comboEffSound.PlayOneShot(audioClip);
                break;
            case 22:
                comboEffSound.clip = audioClip;
                comboEffSound.PlayOneShot(audioClip);
                break;
            case 23:
                comboEffSound.clip = audioClip;
                comboEffSound.PlayOneShot(audioClip);
                break;
            case 24:
                comboEffSound.clip = audioClip;
                comboEffSound.PlayOneShot(audioClip);
                break;
            case 25:
                comboEffSound.clip = audioClip;
                comboEffSound.PlayOneShot(audioClip);
                break;
            case 14:
                readyEffSound.clip = audioClip;
                readyEffSound.PlayOneShot(audioClip);
                break;
            case 17:
                readyEffSound.clip = audioClip;
                readyEffSound.PlayOneShot(audioClip);
                break;
            case 10:
                coinEffSound.clip = audioClip;
                coinEffSound.PlayOneShot(audioClip);
                break;
            case 19:
                readyEffSound.clip = audioClip;
                readyEffSound.PlayOneShot(audioClip);
                break;
            case 20:
                starEffSound.clip = audioClip;
                starEffSound.PlayOneShot(audioClip);
                break;
            case 8:
                coinEffSound.clip = audioClip;
                coinEffSound.PlayOneShot(audioClip);
                break;
            default:
                effPlayer.clip = audioClip;
                effPlayer.PlayOneShot(audioClip);
                break;
        }
    }

    public virtual void Clear()
    {
        // Only the cache is reset, and only its first 26 slots. Sources keep their assigned clips,
        // so sounds already playing are not stopped, and the next GetAudioClip call for each index
        // loads from Resources again.
        for (int i = 0; i < _audioClipNames.length; i++)
        {
            audio_clips[i] = null;
        }
    }

    public virtual void Main()
    {
    }
}
