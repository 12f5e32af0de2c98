/*
 * Runs the right-side ship shop. Each frame it prices the ship shown in Air_image from its stored
 * purchase count, shows the matching preview among four fackBackup objects, and locks
 * Charge_Button when the price in R_Backup_Text exceeds the Nuts balance. Prices and purchase
 * counts live in PlayerPrefs, and the last computed price of each ship is cached in Value to
 * Value3. OnClkPurcahse spends Nuts and finds the bought ship by matching the displayed price
 * against those cached prices, so it depends on Update having run while that ship's sprite was
 * shown.
 */
using UnityEngine;
using UnityEngine.UI; 

public class RightShop : MonoBehaviour
{
	public Button Charge_Button;
	public Image Air_image;
	/// <summary>
	/// Cached prices for ships 1 to 4. Each is refreshed only while its ship's sprite is shown, so
	/// the others keep their last value, or 0 if that ship was never shown.
	/// </summary>
	int Value;
	int Value1;
	int Value2;
	int Value3;


	void Start ()
	{
		PlayerPrefs.GetInt("R_Backup");
		// Seeds each of the four purchase counters at 1 without overwriting saved counts, so every
		// ship starts at its base price, e.g. 1*5+495 = 500 for ship 1.
		for (int i = 1; i <= 4; i++) {
			if (!PlayerPrefs.HasKey ("Purchased_Right_Ship" + i)) {
				PlayerPrefs.SetInt ("Purchased_Right_Ship" + i, 1);
			}
		}
		UI_Controller.Inst.R_Backup (UI_Controller.Inst.r1, 500, 0);
	}
	void Update ()
	{
		Debug.Log (PlayerPrefs.GetInt ("Nuts") + "Nuts-- charge" + int.Parse (UI_Controller.Inst.Charge.text));
	
		// int.Parse throws on text that is not a whole number, so R_Backup_Text must always hold a
		// plain integer price.
		if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) > PlayerPrefs.GetInt ("Nuts")) 
		{			
			Charge_Button.interactable = false;
			UI_Controller.Inst.R_NotNuts.SetActive (true);
		} 
		else 
		{
			UI_Controller.Inst.R_NotNuts.SetActive (false);




			// The prices cached below for each ship are matched, so a raised price such as 505
			// still runs its ship's branch.
			if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value) 
			{
				UI_Controller.Inst.fackBackup [1].SetActive (false); 
				UI_Controller.Inst.fackBackup [2].SetActive (false); 
				UI_Controller.Inst.fackBackup [3].SetActive (false); 
				UI_Controller.Inst.fackBackup [0].SetActive (true); 
				   
				if (PlayerPrefs.GetInt ("Purchased_Right_Ship1") == 1) {
					Charge_Button.interactable = true;
				} else {
					Charge_Button.interactable = true;
				}
			} 
			else if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value1) 
			{
				UI_Controller.Inst.fackBackup [0].SetActive (false); 
				UI_Controller.Inst.fackBackup [2].SetActive (false); 	
				UI_Controller.Inst.fackBackup [3].SetActive (false); 
				UI_Controller.Inst.fackBackup [1].SetActive (true); 
				if (PlayerPrefs.GetInt ("Purchased_Right_Ship2") == 1) {
					Charge_Button.interactable = true;
				} else {
					Charge_Button.interactable = true;
				}
			} 

			else if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value2) 
			{
				UI_Controller.Inst.fackBackup [1].SetActive (false); 
				UI_Controller.Inst.fackBackup [0].SetActive (false); 
				UI_Controller.Inst.fackBackup [3].SetActive (false); 
				UI_Controller.Inst.fackBackup [2].SetActive (true); 
				if (PlayerPrefs.GetInt ("Purchased_Right_Ship3") == 1) {
					Charge_Button.interactable = true;
				} else {
					Charge_Button.interactable = true;
				}
			} 
			else if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value3) 
			{
				UI_Controller.Inst.fackBackup [1].SetActive (false); 
				UI_Controller.Inst.fackBackup [2].SetActive (false); 
				UI_Controller.Inst.fackBackup [0].SetActive (false); 
				UI_Controller.Inst.fackBackup [3].SetActive (true); 
				if (PlayerPrefs.GetInt ("Purchased_Right_Ship4") == 1) {
					Charge_Button.interactable = true;
				} else {
					Charge_Button.interactable = true;
				}
			}

		}	

		// The sprite name picks the ship on display. Each block adds 5 Nuts per stored purchase,
		// e.g. ship 3 with count 2 costs 2*5+4995 = 5005, and passes that price to R_Shop.
		if (Air_image.sprite.name == "gamescreen_10") {
			int purchased = PlayerPrefs.GetInt ("Purchased_Right_Ship1");
			Debug.Log ("Purchase backup==="+purchased);
			UI_Controller.Inst.R_Shop (purchased*5+495);
			// This is cached after the comparisons above, so they compare against the price from
			// the previous frame.
			Value = purchased*5+495;
		}
		if (Air_image.sprite.name == "plane_37") {
			int purchased = PlayerPrefs.GetInt ("Purchased_Right_Ship2");
			UI_Controller.Inst.R_Shop (purchased*5+995);
			Value1 = purchased*5+995;
		} 
		if (Air_image.sprite.name == "plane_24") {
			int purchased = PlayerPrefs.GetInt ("Purchased_Right_Ship3");
			UI_Controller.Inst.R_Shop (purchased*5+4995);
			Value2 = purchased*5+4995;
		}
		if (Air_image.sprite.name == "plane_90") {
			int purchased = PlayerPrefs.GetInt ("Purchased_Right_Ship4");
			UI_Controller.Inst.R_Shop (purchased*5+9995);
			Value3 = purchased*5+9995;
		} 
	}



	public void OnClkPurcahse ()
	{
		// The balance is not checked here; Nuts stays non-negative only because Update disables
		// Charge_Button when the price exceeds it.
		int nuts = PlayerPrefs.GetInt ("Nuts");
		nuts = nuts - int.Parse (UI_Controller.Inst.R_Backup_Text.text);
		PlayerPrefs.SetInt ("Nuts", nuts);

		// The first cached price equal to the displayed one decides which counter goes up, and
		// R_Backup (0 to 3) and rbb (1 to 4) record that ship.
		if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value) {
			PlayerPrefs.SetInt ("Purchased_Right_Ship1", PlayerPrefs.GetInt ("Purchased_Right_Ship1") + 1);
			Debug.Log ("First");
			PlayerPrefs.SetInt ("R_Backup", 0);
			PlayerPrefs.SetInt ("rbb", 1);
		} 
		else if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value1) {
			PlayerPrefs.SetInt ("Purchased_Right_Ship2", PlayerPrefs.GetInt ("Purchased_Right_Ship2") + 1);
			Debug.Log ("second");
			PlayerPrefs.SetInt ("R_Backup", 1);
			PlayerPrefs.SetInt ("rbb", 2);
		} 
		else if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value2) {
			PlayerPrefs.SetInt ("Purchased_Right_Ship3", PlayerPrefs.GetInt ("Purchased_Right_Ship3") + 1);
			PlayerPrefs.SetInt ("R_Backup", 2);
			Debug.Log ("Third");
			Debug.Log ("Active ship=="+ PlayerPrefs.GetInt ("L_Backup"));
			PlayerPrefs.SetInt ("rbb", 3);
		}
		else if (int.Parse (UI_Controller.Inst.R_Backup_Text.text) == Value3) {
			PlayerPrefs.SetInt ("Purchased_Right_Ship4", PlayerPrefs.GetInt ("Purchased_Right_Ship4") + 1);
			PlayerPrefs.SetInt ("R_Backup", 3);
			PlayerPrefs.SetInt ("rbb", 4);
		}
	}
}
