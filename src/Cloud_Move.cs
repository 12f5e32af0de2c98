/*
 * Plays a one-off intro with iTween on Start. The ship grows and moves to z -70 while both clouds
 * slide down. Two seconds later the clouds part sideways to x -900 and 900 over eight seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cloud_Move : MonoBehaviour
{
    public GameObject Left_Cloud, Right_Cloud, Ship;
    IEnumerator Cloud_Movement_Fun()
    {
        iTween.ScaleTo(Ship, iTween.Hash("x", 5, "y", 5, "z", 5, "time", 2f, "easetype", "linear"));
        iTween.MoveTo(Ship, iTween.Hash("z", -70, "time", 1.5f, "easetype", "linear"));
        iTween.MoveTo(Left_Cloud, iTween.Hash("y", -300, "islocal", true, "time", 2f, "easetype", "linear"));
        iTween.MoveTo(Right_Cloud, iTween.Hash("y", -800, "islocal", true, "time", 4f, "easetype", "linear"));
        // The wait lets the left cloud's two-second drop finish before its sideways move begins.
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(Left_Cloud, iTween.Hash("x", -900, "islocal", true, "time", 8f, "easetype", "linear"));
        iTween.MoveTo(Right_Cloud, iTween.Hash("x", 900, "islocal", true, "time", 8f, "easetype", "linear"));
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Cloud_Movement_Fun());
    }
}
