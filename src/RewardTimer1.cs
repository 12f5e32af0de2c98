/*
 * Provides the same countdown button as RewardTimer for a 1440-minute wait: GetReward with 1440
 * shows the gift panel and saves a time one day ahead, and CheckTimer locks the button and counts
 * down to it. DateTimeExtension1 and DateTimeExtension both read, and by default write, the same
 * SavedDate entry, so the two timers share one saved time.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class DateTimeExtension1
{
    public static void SaveDate(this DateTime _date, string Key = "SavedDate")
    {
        string _Date = Convert.ToString(_date);
        PlayerPrefs.SetString(Key, _Date);
    }

    /// <summary>
    /// Like GetSavedDate, this reads SavedDate whatever key is passed and falls back to the current
    /// time.
    /// </summary>
    public static DateTime GetSavedDate1(string key = "SavedDate")
    {
        if (PlayerPrefs.HasKey("SavedDate"))
        {
            string _getDate = PlayerPrefs.GetString("SavedDate");
            return Convert.ToDateTime(_getDate);
        }
        else
            return System.DateTime.Now;
    }
}
public class RewardTimer1 : MonoBehaviour
{
    public static RewardTimer instance;
    public Text txt_timer;
    public GameObject RewardButton;
  public GameObject GiftPannel ;

    int Randomresult;
    void Start()
    {
        
        StartCoroutine(CheckTimer());
    }
    public void GetReward(int minReward)
    {
        // Shows the panel and starts the one-day wait; no saved currency changes here.
        if(minReward==1440){
       GiftPannel.SetActive (true);

        DateTime GetDate = DateTime.Now.AddMinutes(minReward);
        GetDate.SaveDate();
        StopAllCoroutines();
        StartCoroutine(CheckTimer());
        }
    }
      public void claim()
    {
      GiftPannel.SetActive (false);
    }

    public IEnumerator CheckTimer()
    {
        DateTime SavedTime = DateTimeExtension1.GetSavedDate1("SavedDate");//Get What ever date time you have saved!
        TimeSpan RemaningTime = SavedTime.Subtract(System.DateTime.Now);

        if (RemaningTime.TotalMinutes > 0)
        {
            RewardButton.GetComponent<Button>().interactable = false;//if gift is collected previously and the waiting time is not over
        }
        else
        {
          
                RewardButton.GetComponent<Button>().interactable = true;//if  gift is collected for time!
                txt_timer.text = "Gift";

            
          
        }

        // The loop rechecks every second until the saved time passes, and then the button reopens.
        while (RemaningTime.TotalMinutes > 0) //counts down the remaining time on the button
        {
            RemaningTime = SavedTime.Subtract(System.DateTime.Now);
            // A fresh 1440-minute wait shows 23:59:59 just after claiming, because Hours excludes
            // whole days.
            txt_timer.text = "" + RemaningTime.Hours + ":" + RemaningTime.Minutes + ":" + RemaningTime.Seconds + "";
            yield return new WaitForSeconds(1);
        }

        if (RemaningTime.TotalMinutes <= 0)
        {
            RewardButton.GetComponent<Button>().interactable = true;
            txt_timer.text = "Collect Reward!!";
        }

    } // CheckTimer Loop
}// Class End-
