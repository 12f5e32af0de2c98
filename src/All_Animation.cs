/*
 * Plays the menu's opening animation with iTween, and Awake exposes the instance through the
 * static inst. Start launches a coroutine that first slides the side panels, the play button and
 * three ships to local positions all at once. It then staggers the First_Down and First_Top rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class All_Animation : MonoBehaviour
{
    public static All_Animation inst;
    public GameObject[] First_Top;
    public GameObject[] First_Down;

    public GameObject[] Player_Ship;
    public GameObject Side;
    public GameObject Side1;

    public GameObject Play_Button;
    bool Check;


    public void Awake()
    {
        inst = this;
    }
    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(Animation_Start());
    }
    IEnumerator Animation_Start()
    {
       

        iTween.MoveTo(Side, iTween.Hash("x", 297, "islocal", true, "time", 0.5f));
        iTween.MoveTo(Side1, iTween.Hash("x", -306, "islocal", true, "time", 0.5f));

        iTween.MoveTo(Play_Button, iTween.Hash("y", -192, "islocal", true, "time", 1f));

      

        // Player_Ship needs at least three elements.
        iTween.MoveTo(Player_Ship[1], iTween.Hash("y", 200, "islocal", true, "time", 1f));
        iTween.MoveTo(Player_Ship[0], iTween.Hash("x", -160, "islocal", true, "time", 1f));

       
        iTween.MoveTo(Player_Ship[2], iTween.Hash("x", 147, "islocal", true, "time", 1f));


        // With i=0, only First_Down[0] moves. With i=1, First_Top[0] moves, then First_Down[1].
        // Waits of 0.1 s against 0.2 s tweens make the moves overlap. First_Top needs at least
        // First_Down.Length-1 entries, and this loop does not move any First_Top element past
        // that.
        for (int i = 0; i < First_Down.Length; i++)
        {
            if (i>=1)
            {
                iTween.MoveTo(First_Top[i - 1], iTween.Hash("y", -34, "islocal", true, "time", 0.2f));
                yield return new WaitForSeconds(0.1f);
            }
          
            iTween.MoveTo(First_Down[i], iTween.Hash("y", 22, "islocal", true, "time", 0.2f));

            yield return new WaitForSeconds(0.1f);
        }

        

    }
   
    
}
