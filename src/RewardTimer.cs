/*
 * Runs a timed reward button. GetReward with 240 opens the gift panel, grants 10 of one of three
 * saved currencies chosen at random, and saves the time 240 minutes ahead. CheckTimer reads that
 * saved time, disables the button, shows an hours:minutes:seconds countdown refreshed every
 * second, and then re-enables the button. The date is stored as text through Convert, so saving
 * and reading must use the same culture format. claim hides the panel and every gift image.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Fabric.Answers;

public static class DateTimeExtension
{
    public static void SaveDate1(this DateTime _date, string Key = "SavedDate")
    {
        string _Date = Convert.ToString(_date);
        PlayerPrefs.SetString(Key, _Date);
    }

    /// <summary>
    /// Reads the SavedDate entry whatever key is passed; with no entry it returns the current time,
    /// so the remaining time is at most zero and the button opens.
    /// </summary>
    public static DateTime GetSavedDate(string key = "SavedDate")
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
public class RewardTimer : MonoBehaviour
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
        Answers.LogCustom("Daily Reward");
        // Only a 240-minute request grants anything; any other value leaves all state unchanged.
        if(minReward==240){
       GiftPannel.SetActive(true);
       // Range with int bounds excludes the maximum, so RR is 0, 1 or 2, matching the three cases
       // and the RandomGift slots.
       int RR=UnityEngine.Random.Range(0,3);
       Debug.Log("R"+RR);
       UI_Controller.Inst.RandomGift[RR].SetActive(true);
       switch (RR)
       {
           case (0):
          int Helper= PlayerPrefs.GetInt("Nuts");
          Helper+=10;
          PlayerPrefs.SetInt("Nuts",Helper);
           break;
            case (1):
          int Helper1= PlayerPrefs.GetInt("Life");
          Helper1+=10;
          PlayerPrefs.SetInt("Life",Helper1);
           break;
            case (2):
          int Helper2= PlayerPrefs.GetInt("Setting");
          Helper2+=10;
          PlayerPrefs.SetInt("Setting",Helper2);
           break;


       }
      

        DateTime GetDate = DateTime.Now.AddMinutes(minReward);
        GetDate.SaveDate1();
        // Restarts the countdown so the button locks at once with the new time.
        StopAllCoroutines();
        StartCoroutine(CheckTimer());
        }
    }
      public void claim()
    {
      GiftPannel.SetActive (false);
       for (int i = 0; i < UI_Controller.Inst.RandomGift.Length; i++)
       {
           UI_Controller.Inst.RandomGift[i].SetActive(false);
       }
    }

    public IEnumerator CheckTimer()
    {
        DateTime SavedTime = DateTimeExtension.GetSavedDate("SavedDate");//Get What ever date time you have saved!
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

        while (RemaningTime.TotalMinutes > 0) //counts down the remaining time on the button
        {
            RemaningTime = SavedTime.Subtract(System.DateTime.Now);
            // Hours is only the hour component, so a fresh 240-minute wait shows 3:59:59 just
            // after claiming; the fields are not zero-padded.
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
