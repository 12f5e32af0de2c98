/*
 * Pauses and resumes gameplay by toggling Time.timeScale and the Ps panel, and is reachable
 * through the static inst.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Fabric.Answers;

public class Pause : MonoBehaviour
{
    public static Pause inst;
    public bool paused;
    public Sprite p;
    public Sprite r;
    Scene pscreen;
    public GameObject Ps;
    public void Awake()
    {
        inst = this;
    }

    public void OnPause()
    {
        paused = true;
        Time.timeScale = 0;
        Ps.SetActive(true);
        Answers.LogCustom("Pause", null);
    }

    public void OnResume()
    {
        paused = false;
        Time.timeScale = 1;
        Ps.SetActive(false);
    }

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is reset to 1 before loading Menu.
    /// The background audio is switched to the menu clip and the isMap flag cleared first.
    /// </summary>
    public void OnHome()
    {
        AdmobController.instance.HideBanner();
        paused = false;
        Time.timeScale = 1;
        Ps.SetActive(false);
        UI_Controller.Inst.bg.clip = AudioManager.instance.ss_sound[4];
        UI_Controller.Inst.bg.Play();
        UI_Controller.Inst.bg.volume = 0.5f;
     
        if(PlayerPrefs.GetInt("isMap") == 1)
        {
            PlayerPrefs.SetInt("isMap", 0);
        }
       SceneManager.LoadScene("Menu");
    }
}
