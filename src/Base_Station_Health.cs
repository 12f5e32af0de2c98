/*
 * Tracks damage to a base station and shows when it is destroyed. Each HEalth_Func call draws a
 * two-point line from the station to the given position and adds a hundredth to the fill of the
 * Health image. Once that fill reaches 0.98, Update hides both bars and the line and shows the
 * third child. On the first such frame it also counts a destroyed base on GameControllerFinal and
 * flies a sprite copy across the MainScreenUI canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class Base_Station_Health : MonoBehaviour
{
    public static Base_Station_Health Inst;
    public Image Health;
    public Image W;
    internal float Start_v;
    internal float End;
    public Sprite BaseStation;
    public GameObject BaseAni;
    public Transform canvas;
    bool once;

    void Awake()
    {
        Inst = this;
        Start_v = 0;
    }
    void Start()
    {
        canvas = GameObject.Find("MainScreenUI").transform;
    }
    // Update is called once per frame
    void Update()
    {
        // End reaches 0.98 after 98 calls to HEalth_Func, because each call adds 1 to Start_v and
        // End is Start_v / 100. The hiding below then repeats every frame.
        if (End >= 0.98f)
        {
            W.gameObject.SetActive(false);
            Health.gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetComponent<LineRenderer>().enabled = false;
            // once limits the base count and the flying icon to a single time, although Update
            // keeps entering this block.
            if (!once)
            {
                GameControllerFinal.Inst.DestryoBase += 1;
                GameObject g = Instantiate(BaseAni);
                g.transform.SetParent(canvas);
                g.transform.position = Camera.main.WorldToScreenPoint(transform.position);
                g.GetComponent<Image>().sprite = BaseStation;
                iTween.MoveTo(g, iTween.Hash("x", 259, "y", 352, "time", 0.7f, "islocal", true, "easetype", "linear"));
                Destroy(g, 0.8f);
                once = true;
            }
        }
    }

    internal void HEalth_Func(Vector3 pos)
    {
        gameObject.GetComponent<LineRenderer>().positionCount = 2;
        gameObject.GetComponent<LineRenderer>().SetPosition(0, transform.position);
        gameObject.GetComponent<LineRenderer>().SetPosition(1, pos);
        Start_v += 1;
        End = Start_v / 100;
        Health.fillAmount = End;

    }
}
