/*
 * Stores a mute flag in PlayerPrefs under "Muted" and flips it on ToggleSound. On Start and after
 * each flip it applies the flag: it mutes or unmutes the background source on UI_Controller, swaps
 * the on and off icons, and copies the state into "soundon".
 */
using UnityEngine;

public class BgAudio : MonoBehaviour
{
    public GameObject audioOnIcon, audioOffIcon;
    void Start()
    {
        SetSoundState();
    }
    public void ToggleSound()
    {
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            PlayerPrefs.SetInt("Muted", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Muted", 0);
        }
        SetSoundState();
    }
    void SetSoundState()
    {
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            UI_Controller.Inst.bg.mute = false;
            // The click sound plays in both branches, so it also plays once when Start runs.
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
            audioOnIcon.SetActive(true);
            audioOffIcon.SetActive(false);
            PlayerPrefs.SetInt("soundon", 1);
        }
        else
        {
            UI_Controller.Inst.bg.mute = true;
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
            audioOnIcon.SetActive(false);
            audioOffIcon.SetActive(true);
            PlayerPrefs.SetInt("soundon", 0);
        }
    }
}
