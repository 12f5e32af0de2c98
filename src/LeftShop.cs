/*
 * Runs the shop for the left-side backup ships. Each frame it reads which ship sprite is shown and
 * works out that ship's price from how many times it was bought. It caches that price, then
 * enables the charge button and a not-enough-Nuts notice against the stored Nuts balance. It shows
 * the matching preview in UI_Controller.Inst.fackBackup by comparing the displayed price with the
 * cached prices. OnClkPurcahse spends the displayed price and records which of the four ships was
 * bought in PlayerPrefs, which raises that ship's next price by 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Fabric;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class LeftShop : MonoBehaviour
{
    public Button Charge_Button;
    public Image Air_image;

    /// <summary>
    /// Last price computed for ships 1 to 4. They stay 0 until Update has seen that ship's sprite,
    /// and both Update and OnClkPurcahse use them to tell which ship the displayed price belongs
    /// to.
    /// </summary>
    int Value;
    int Value1;
    int Value2;
    int Value3;

    void Start()
    {
        PlayerPrefs.GetInt("L_Backup");

        // Seeds each ship's purchase count to 1 when absent. PlayerPrefs.GetInt returns 0 for a
        // missing key, so without this ship 1's first price would be 495 instead of 500.
        for (int i = 1; i <= 4; i++)
        {
            if (!PlayerPrefs.HasKey("Purchased_Left_Ship" + i))
            {
                PlayerPrefs.SetInt("Purchased_Left_Ship" + i, 1);
            }
        }
        // The 500 here equals ship 1's starting price, 1 * 5 + 495.
        UI_Controller.Inst.L_Backup(UI_Controller.Inst.l1, 500, 0);
    }

    void Update()
    {
        Debug.Log(PlayerPrefs.GetInt("Nuts") + "Nuts-- charge" + int.Parse(UI_Controller.Inst.Charge.text));
        // int.Parse throws a FormatException if the label does not hold a plain integer, so the
        // shown price text must stay numeric. When the price is above the Nuts balance the button
        // is disabled and the preview selection below is skipped.
        if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) > PlayerPrefs.GetInt("Nuts"))
        {
            Charge_Button.interactable = false;
            Debug.Log("<color=red>Not Nuts</color>");
            UI_Controller.Inst.L_NotNuts.SetActive(true);  //Nuts off
        }
        else
        {
            UI_Controller.Inst.L_NotNuts.SetActive(false); //Nuts on
            // The prices cached below for each ship switch the fackBackup preview, so a raised
            // price such as 505 still matches its ship.
            if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value)
            {
                UI_Controller.Inst.fackBackup[1].SetActive(false);
                UI_Controller.Inst.fackBackup[2].SetActive(false);
                UI_Controller.Inst.fackBackup[3].SetActive(false);
                UI_Controller.Inst.fackBackup[0].SetActive(true);
                if (PlayerPrefs.GetInt("Purchased_Left_Ship1") == 1)
                {
                    Charge_Button.interactable = true;
                }
                else
                {
                    Charge_Button.interactable = true;
                }
            }

            else if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value1)
            {
                UI_Controller.Inst.fackBackup[0].SetActive(false);
                UI_Controller.Inst.fackBackup[2].SetActive(false);
                UI_Controller.Inst.fackBackup[3].SetActive(false);
                UI_Controller.Inst.fackBackup[1].SetActive(true);
                if (PlayerPrefs.GetInt("Purchased_Left_Ship2") == 1)
                {
                    Charge_Button.interactable = true;
                }
                else
                {
                    Charge_Button.interactable = true;
                }
            }

            else if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value2)
            {
                UI_Controller.Inst.fackBackup[1].SetActive(false);
                UI_Controller.Inst.fackBackup[0].SetActive(false);
                UI_Controller.Inst.fackBackup[3].SetActive(false);
                UI_Controller.Inst.fackBackup[2].SetActive(true);
                if (PlayerPrefs.GetInt("Purchased_Left_Ship3") == 1)
                {
                    Charge_Button.interactable = true;
                }
                else
                {
                    Charge_Button.interactable = true;
                }
            }

            else if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value3)
            {
                UI_Controller.Inst.fackBackup[1].SetActive(false);
                UI_Controller.Inst.fackBackup[2].SetActive(false);
                UI_Controller.Inst.fackBackup[0].SetActive(false);
                UI_Controller.Inst.fackBackup[3].SetActive(true);
                if (PlayerPrefs.GetInt("Purchased_Left_Ship4") == 1)
                {
                    Charge_Button.interactable = true;
                }
                else
                {
                    Charge_Button.interactable = true;
                }
            }
        }

        // The shown sprite picks the ship, and its price adds 5 per recorded purchase to a base.
        // Ship 3 with a count of 1 costs 1 * 5 + 4995 = 5000, and ship 4 with a count of 1 costs
        // 10000. Each block also stores the price in its Value field for the matching above and in
        // OnClkPurcahse.
        if (Air_image.sprite.name == "gamescreen_10")
        {
            int purchased = PlayerPrefs.GetInt("Purchased_Left_Ship1");
            Debug.Log("Purchase backup==="+purchased);
            UI_Controller.Inst.L_Shop((purchased * 5) + 495);
            Value = ((purchased * 5) + 495);
        }
        if (Air_image.sprite.name == "plane_37")
        {
            int purchased = PlayerPrefs.GetInt("Purchased_Left_Ship2");
            UI_Controller.Inst.L_Shop((purchased * 5) + 995);
            Value1 = ((purchased * 5) + 995);
        }
        if (Air_image.sprite.name == "plane_24")
        {
            int purchased = PlayerPrefs.GetInt("Purchased_Left_Ship3");
            UI_Controller.Inst.L_Shop((purchased * 5) + 4995);
            Value2 = ((purchased * 5) + 4995);
        }
        if (Air_image.sprite.name == "plane_8")
        {
            int purchased = PlayerPrefs.GetInt("Purchased_Left_Ship4");
            UI_Controller.Inst.L_Shop((purchased * 5) + 9995);
            Value3 = ((purchased * 5) + 9995);
        }
    }


    public void OnClkPurcahse()
    {

        // Nuts are deducted before the ship is identified, using the same displayed price.
        int nuts = PlayerPrefs.GetInt("Nuts");
        nuts -= int.Parse(UI_Controller.Inst.L_Backup_Text.text);
        PlayerPrefs.SetInt("Nuts", nuts);

        // Each branch increments the ship's count, so its next price rises by 5. It also saves the
        // ship as L_Backup index 0 to 3 and as lbb 1 to 4.
        if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value)
        {
            PlayerPrefs.SetInt("Purchased_Left_Ship1", PlayerPrefs.GetInt("Purchased_Left_Ship1") + 1);
            Debug.Log("First");
            PlayerPrefs.SetInt("L_Backup", 0);
            PlayerPrefs.SetInt("lbb", 1);
        }

        else if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value1)
        {
            PlayerPrefs.SetInt("Purchased_Left_Ship2", PlayerPrefs.GetInt("Purchased_Left_Ship2") + 1);
            Debug.Log("second");
            PlayerPrefs.SetInt("L_Backup", 1);
            PlayerPrefs.SetInt("lbb", 2);
        }

        else if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value2)
        {
            PlayerPrefs.SetInt("Purchased_Left_Ship3", PlayerPrefs.GetInt("Purchased_Left_Ship3") + 1);
            PlayerPrefs.SetInt("L_Backup", 2);
            Debug.Log("Third");
            Debug.Log("Active ship==" + PlayerPrefs.GetInt("L_Backup"));
            PlayerPrefs.SetInt("lbb", 3);
        }

        else if (int.Parse(UI_Controller.Inst.L_Backup_Text.text) == Value3)
        {
            PlayerPrefs.SetInt("Purchased_Left_Ship4", PlayerPrefs.GetInt("Purchased_Left_Ship4") + 1);
            PlayerPrefs.SetInt("L_Backup", 3);
            PlayerPrefs.SetInt("lbb", 4);
        }
    }
}
