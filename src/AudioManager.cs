using UnityEngine;

/// <summary>
/// Holds the game's sound clips. Effects play once on the DDOL object's AudioSource, the source that
/// scaudio mutes.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioClip ChangeShip, Coin, GoodLuck, Health, Mision_Start, Mission_Complete, Mission_Faild, NotEnoughcoin;
    public AudioClip PlayerBlast, Power1, Power2, Power3, Rocket, SFX_ButtonClick, buy;
    public AudioClip[] Blast, Boss, Fire;
    // 0-3 are the level tracks and 4 is the menu track.
    public AudioClip[] ss_sound;

    void Awake()
    {
        instance = this;
    }

    public void PlayOneShotClip(AudioClip clip)
    {
        DDOL.Inst.GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
