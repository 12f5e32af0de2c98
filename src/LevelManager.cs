/*
 * Builds the level-select grid. It makes sure a saved CurrentLevel exists (default 1) and shares
 * it through DDOL.Inst.Current_Level. It then collects the child level buttons in hierarchy order,
 * locks each one beyond the current level and numbers them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public Sprite LockedLevel;
    public List<GameObject> Levels = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefs.HasKey("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }

        DDOL.Inst.Current_Level = PlayerPrefs.GetInt("CurrentLevel");

        foreach (Transform go in transform)
        {
            Levels.Add(go.gameObject);
        }

        // Indices are zero-based while levels count from 1. With CurrentLevel 3, indices 0 to 2
        // stay open, and from index 3 onward each gets the locked sprite, a disabled button, and
        // child 1's spinner and image turned off.
        for (int i = PlayerPrefs.GetInt("CurrentLevel"); i < Levels.Count; i++)
        {
            Levels[i].GetComponent<Image>().sprite = LockedLevel;
            Levels[i].GetComponent<Button>().interactable = false;
            Levels[i].transform.GetChild(1).GetComponent<RotationSpin>().enabled = false;
            Levels[i].transform.GetChild(1).GetComponent<Image>().enabled = false;
        }

        for (int i = 0; i < Levels.Count; i++)
        {
            Debug.Log("Child==" + Levels[i].transform.GetChild(0).name);
            Levels[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + (i + 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
