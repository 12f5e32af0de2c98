/*
 * Keeps one instance across scene loads and wraps PlayerPrefs for the chosen ship and per-level
 * mission flags.
 */
using UnityEngine;

public class DDOL : MonoBehaviour
{
    public static DDOL Inst;
    public GameObject Dbg, Dsg;
    public bool Open_Level;
    internal int Current_Level;
    private void Awake()
    {
        DontDestroyOnLoad(this);
        if (Inst == null)
        {
            Inst = this;
        }
        else
        {
            DestroyObject(gameObject);
        }
    }
    public void Ship_selection(int No)
    {
        PlayerPrefs.SetInt("ShipActive", No);
    }
    public void Upgradeship(int Upgrade)
    {
        int index = PlayerPrefs.GetInt("Coin");
    }
    public void Set_Pref(int level, int mission, int value)
    {
        // The key joins level and mission with no separator, so level 1 mission 12 and level 11
        // mission 2 both map to "Level_Mission_Pref112".
        PlayerPrefs.SetInt("Level_Mission_Pref" + level + mission, value);
    }
    public int Get_Pref(int level, int mission)
    {
        return PlayerPrefs.GetInt("Level_Mission_Pref" + level + mission);
    }
}
