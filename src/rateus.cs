/*
 * Button handlers for the store listing: opening this app's store page and recording that the
 * player rated, sharing a fixed text through an Android send intent, and opening a developer page.
 */
using UnityEngine;

public class rateus : MonoBehaviour {
	string subject = "Hi...";
	string body = "Can You beat My Score in Galaxy Attack : Space Shooter Game? \n https://play.google.com/store/apps/details?id=com.space.shooter.galaxy.attack";

	public void GoRate()
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		PlayerPrefs.SetInt("Rated", 1);
		// Saving right away writes the Rated flag to disk instead of waiting for a normal quit.
		PlayerPrefs.Save();



    }
    public void GoShare()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Each setter returns the intent, so these calls are made with a return type, which is
        // then ignored.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // Hands the send intent to Unity's current activity; these Java calls need the Android
        // runtime.
        currentActivity.Call("startActivity", intentObject);
    }
	public void MoreUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Northwind+Studio");
	}

}
