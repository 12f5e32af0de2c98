/*
 * Drives a shop screen for five ships, each tracked by a PurchasedShip1 to PurchasedShip5 counter
 * in PlayerPrefs. Start gives each missing counter the value 1. Every frame, Update sets the
 * Upgrade label from the current ship's counter and enables or disables Charge_Button by comparing
 * the displayed Charge price with the stored Setting amount. It also passes a price and two values
 * derived from a counter to UI_Controller.Shop1, picking the ship by Air_image's sprite name.
 * OnClkPurcahse subtracts the price from Setting and then uses the price to choose which counter
 * to increment and which index to store in S_ship. The prices 2000, 5000, 10000, 25000 and 50000
 * link everything together, standing for ships 1 through 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class Aircraft : MonoBehaviour
{
    public Button Charge_Button;
    public Image Air_image;
    void Start()
    {
       

        // Counters start at 1, so a value above 1 means the ship has been bought at least once.
        for (int i = 1; i <= 5; i++)
        {
            if (!PlayerPrefs.HasKey("PurchasedShip" + i.ToString()))
            {
                PlayerPrefs.SetInt("PurchasedShip" + i.ToString(), 1);
            }
            
        }
    }
    void Update()
    {
        // The key is built from the CurrentShip string, so that string must hold a ship number
        // from 1 to 5.
        int current = PlayerPrefs.GetInt("PurchasedShip" + PlayerPrefs.GetString("CurrentShip"));

        if (current > 1)
        {
            UI_Controller.Inst.Upgrade.GetComponent<Text>().text = "UPGRADE";
        }
        else
        {
            UI_Controller.Inst.Upgrade.GetComponent<Text>().text = "BUY";
        }

        Debug.Log(PlayerPrefs.GetInt("Setting") + "Setting--" + " charge" + (int.Parse(UI_Controller.Inst.Charge.text)));
        // int.Parse throws if the Charge text is not a plain integer. A price above Setting
        // disables the button, and an affordable price enables it only when it equals one of the
        // five listed prices. Any other price leaves the button as it was.
        if (int.Parse(UI_Controller.Inst.Charge.text) > PlayerPrefs.GetInt("Setting"))
        {
            Charge_Button.interactable = false;
        }

        else if (int.Parse(UI_Controller.Inst.Charge.text) == 2000)
        {
            if (PlayerPrefs.GetInt("PurchasedShip1") == 1)
            {
                Charge_Button.interactable = true;
            }
            else
            {
                Charge_Button.interactable = true;
            }

        }

        else if (int.Parse(UI_Controller.Inst.Charge.text) == 5000)
        {
            if (PlayerPrefs.GetInt("PurchasedShip2") == 1)
            {
                Charge_Button.interactable = true;
            }
            else
            {
                Charge_Button.interactable = true;
            }

        }


        else if (int.Parse(UI_Controller.Inst.Charge.text) == 10000)
        {
            if (PlayerPrefs.GetInt("PurchasedShip3") == 1)
            {
                Charge_Button.interactable = true;
            }
            else
            {
                Charge_Button.interactable = true;
            }

        }


        else if (int.Parse(UI_Controller.Inst.Charge.text) == 25000)
        {
            if (PlayerPrefs.GetInt("PurchasedShip4") == 1)
            {
                Charge_Button.interactable = true;
            }
            else
            {
                Charge_Button.interactable = true;
            }


        }
        else if (int.Parse(UI_Controller.Inst.Charge.text) == 50000)
        {
            if (PlayerPrefs.GetInt("PurchasedShip5") == 1)
            {
                Charge_Button.interactable = true;
            }
            else
            {
                Charge_Button.interactable = true;
            }


        }





        // Each purchase adds 5 to the first derived value and 2 to the second. With a counter of
        // 1, this sends Shop1(2000, 255, 255), and with 3 it sends 265 and 259.
        if (Air_image.sprite.name == "gamescreen_25")
        {
            int val = PlayerPrefs.GetInt("PurchasedShip1");
            UI_Controller.Inst.Shop1(2000, (val * 5) + 250, (val * 2) + 253);
        }


        if (Air_image.sprite.name == "enemy_25")
        {
            int val = PlayerPrefs.GetInt("PurchasedShip2");
            // With a counter of 1, this sends 300 and 500.
            UI_Controller.Inst.Shop1(5000, (val * 5) + 295, (val * 2) + 498);

        }


        if (Air_image.sprite.name == "enemy_26")
        {
            int val = PlayerPrefs.GetInt("PurchasedShip3");
            // With a counter of 1, this sends 1000 and 1500.
            UI_Controller.Inst.Shop1(10000, (val * 5) + 995, (val * 2) + 1498);

        }


        if (Air_image.sprite.name == "enemy_23")
        {
            int val = PlayerPrefs.GetInt("PurchasedShip4");
            // With a counter of 1, this sends 2899 and 1780.
            UI_Controller.Inst.Shop1(25000, (val * 5) + 2894, (val * 2) + 1778);
        }


        if (Air_image.sprite.name == "enemy_38")
        {
            int val = PlayerPrefs.GetInt("PurchasedShip5");
            // With a counter of 1, this sends 3999 and 4000.
            UI_Controller.Inst.Shop1(50000, (val * 5) + 3994, (val * 2) + 3998);
        }




    }
    public void OnClkPurcahse()
    {
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.ChangeShip);
        var setting=PlayerPrefs.GetInt("Setting");
        // The subtraction comes first and takes place whichever branch below matches, or if none
        // does.
        setting-= int.Parse(UI_Controller.Inst.Charge.text);
        PlayerPrefs.SetInt("Setting", setting);

        if (int.Parse(UI_Controller.Inst.Charge.text) == 2000)
        {
            PlayerPrefs.SetInt("PurchasedShip1", PlayerPrefs.GetInt("PurchasedShip1") + 1);
            // S_ship holds a zero-based index: 2000 maps to 0 and 50000 maps to 4.
            PlayerPrefs.SetInt("S_ship", 0);
            Debug.Log("Active ship==" + PlayerPrefs.GetInt("S_ship")+ "Current====="+ PlayerPrefs.GetInt("PurchasedShip1"));

        }
        else if(int.Parse(UI_Controller.Inst.Charge.text) == 5000)
        {
            PlayerPrefs.SetInt("PurchasedShip2", PlayerPrefs.GetInt("PurchasedShip2") + 1);
            PlayerPrefs.SetInt("S_ship", 1);
            Debug.Log("Active ship==" + PlayerPrefs.GetInt("S_ship"));
        }

        else if (int.Parse(UI_Controller.Inst.Charge.text) == 10000)
        {
            PlayerPrefs.SetInt("PurchasedShip3", PlayerPrefs.GetInt("PurchasedShip3") + 1);
            PlayerPrefs.SetInt("S_ship", 2);
            Debug.Log("Active ship==" + PlayerPrefs.GetInt("S_ship"));

        }
        else if (int.Parse(UI_Controller.Inst.Charge.text) == 25000)
        {
            PlayerPrefs.SetInt("PurchasedShip4", PlayerPrefs.GetInt("PurchasedShip4") + 1);
            PlayerPrefs.SetInt("S_ship", 3);

            Debug.Log("Active ship==" + PlayerPrefs.GetInt("S_ship"));
        }
        else if (int.Parse(UI_Controller.Inst.Charge.text) == 50000)
        {
            PlayerPrefs.SetInt("PurchasedShip5", PlayerPrefs.GetInt("PurchasedShip5") + 1);
            PlayerPrefs.SetInt("S_ship", 4);
            Debug.Log("Active ship==" + PlayerPrefs.GetInt("S_ship"));
        }
    }
}
