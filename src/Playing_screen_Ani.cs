/*
 * Slides the playing-screen elements in Akhu to their local target positions with 0.2-second
 * linear iTween moves. Five move at once in Start, then Akhu[2], [3] and [4] follow one after
 * another. Akhu needs at least eight entries. Inst is set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Playing_screen_Ani : MonoBehaviour
{
    public static Playing_screen_Ani Inst;
    public GameObject[] Akhu;
    private void Awake()
    {
        Inst = this;
    }
    void Start()
    {
        iTween.MoveTo(Akhu[0], iTween.Hash("y", 86, "islocal", true, "time", 0.2f, "easetype", "linear"));
        iTween.MoveTo(Akhu[1], iTween.Hash("x", 0, "islocal", true, "time", 0.2f, "easetype", "linear"));
        iTween.MoveTo(Akhu[5], iTween.Hash("x", 0, "islocal", true, "time", 0.2f, "easetype", "linear"));
        iTween.MoveTo(Akhu[6], iTween.Hash("x", -290, "islocal", true, "time", 0.2f, "easetype", "linear"));
        iTween.MoveTo(Akhu[7], iTween.Hash("y", 83, "islocal", true, "time", 0.2f, "easetype", "linear"));
        StartCoroutine(Animation_Start());
    }
    /// <summary>
    /// Each wait matches the tween time, so each element starts as the previous one arrives.
    /// </summary>
    IEnumerator Animation_Start()
    {
        iTween.MoveTo(Akhu[2], iTween.Hash("x", -283, "islocal", true, "time", 0.2f, "easetype", "linear"));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Akhu[3], iTween.Hash("x", -283, "islocal", true, "time", 0.2f, "easetype", "linear"));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Akhu[4], iTween.Hash("x", -283, "islocal", true, "time", 0.2f, "easetype", "linear"));
    }
}// Class End-
