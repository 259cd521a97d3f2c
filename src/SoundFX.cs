using UnityEngine;

/// <summary>
/// Plays the coin, missile and magnet sounds on request from other scripts, which set static flags.
/// On the next physics step, each raised flag plays its source once and is cleared, so several
/// requests within one step give a single play.
/// </summary>
public class SoundFX : MonoBehaviour
{
    [Header ("Audio Source")]
    public AudioSource CoinSound;
    public AudioSource MissileSound;
    public AudioSource MagnectSound;

    public static bool playCoin = false;
    public static bool playMissile;
    public static bool playMagnect;

    void Start()
    {
        // Static flags keep their values across scene loads, so they are cleared at Start so that
        // no earlier request plays.
        playCoin = false;
        playMissile = false;
        playMagnect = false;
    }

    
    void FixedUpdate()
    {
        if (playCoin)
        {
            CoinSound.Play();
            playCoin = false;
        }

        if (playMissile)
        {
            MissileSound.Play();
            playMissile = false;
        }

        if (playMagnect)
        {
            MagnectSound.Play();
            playMagnect = false;
        }
    }

    
}
