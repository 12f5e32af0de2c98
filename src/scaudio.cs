/*
 * Keeps a mute toggle in PlayerPrefs under Muted1 and applies it by muting the AudioSource on
 * DDOL.Inst, swapping the on/off icons and mirroring the state into Music.
 */
using UnityEngine;

public class scaudio : MonoBehaviour {

	public GameObject SoundOnIcon;
	public GameObject SoundOffIcon;

	// Use this for initialization
	void Start () {
		SetSoundState ();
	}

	public void ToggleSound()
	{
		// A missing key reads as 0, so sound starts unmuted.
		if (PlayerPrefs.GetInt("Muted1",0) == 0)
		{
			PlayerPrefs.SetInt ("Muted1", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("Muted1", 0);
		}
		SetSoundState ();
	}

	private void SetSoundState()
	{
        if (PlayerPrefs.GetInt("Muted1",0) == 0)
        {
			DDOL.Inst.GetComponent<AudioSource>().mute = false;
			// Start also calls this, so the click plays on load too.
			AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
            SoundOnIcon.SetActive(true);
            SoundOffIcon.SetActive(false);
			PlayerPrefs.SetInt ("Music", 1);
        }
        else
        {
            DDOL.Inst.GetComponent<AudioSource>().mute = true;
			AudioManager.instance.PlayOneShotClip(AudioManager.instance.SFX_ButtonClick);
            SoundOnIcon.SetActive(false);
            SoundOffIcon.SetActive(true);
			PlayerPrefs.SetInt ("Music", 0);
        }
    }
}
