/*
 * Drives the popup for unlocking one of four purchasable crops. set_Price maps crop_Number to a
 * price and writes the crop name and price into two pairs of labels. Buy_crop compares that price
 * with the saved Score1 and opens either the confirm panel or the not-enough panel.
 * confirmation_Buy marks the crop as owned, deducts the price and asks Level_Manager to refresh
 * its lock buttons and score text. Level_Manager's UnLock_Crop buttons set crop_Number and then
 * call set_Price before Buy_crop, because Buy_crop reads the price that set_Price leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buy_Crop : MonoBehaviour {


	public int crop_Number;
	public int price;
	public GameObject confirm;
	public GameObject not_Enough;
	public Level_Manager manager;

	public Text crop;
	public Text crop_Price;


	public Text crop2;
	public Text crop_Price2;
	// Use this for initialization
	void Start () {
		set_Price ();
		Buy_crop ();
	}

	public void set_Price()
	{

		// A crop_Number outside 1 to 4 matches no case, so price and all four labels keep their
		// previous values.
		switch (crop_Number) {

		case 1:
			price = 250;
			crop_Price.text = "250";
			crop.text = "COTTON";
			crop_Price2.text = "250";
			crop2.text = "COTTON";
			break;
		case 2:
			price = 500;
			crop_Price.text = "500";
			crop.text = "CORN";
			crop_Price2.text = "500";
			crop2.text = "CORN";
			break;
		case 3:
			price = 3000;
			crop_Price.text = "3000";
			crop.text = "SUGAR CANE";
			crop_Price2.text = "3000";
			crop2.text = "SUGAR CANE";
			break;
		case 4:
			price = 5000;
			crop_Price.text = "5000";
			crop.text = "SUN FLOWER";
			crop_Price2.text = "5000";
			crop2.text = "SUN FLOWER";
			break;
		}
	}

	//conditon to unlock crop or not 
	public void Buy_crop()
	{
		// The check is inclusive. With Score1 at 300, corn (500) opens not_Enough, while a Score1
		// of exactly 500 opens confirm.
		if (Preferences.Instance.Score1 >= price) {
			confirm.SetActive (true);
		} else {
			not_Enough.SetActive (true);
		}
	}

	public void Cancel_Deal()
	{
		transform.gameObject.SetActive (false);
	}

	public void confirmation_Buy()
	{

		// Each case sets one crop's saved flag to 1. Lock_Crops reads that flag to hide the crop's
		// locked button.
		switch (crop_Number) {
		case 1:
			Preferences.Instance.Cotton = 1;
			Preferences.Instance.Score1 =  Preferences.Instance.Score1 - price;
			confirm.SetActive (false);
			transform.gameObject.SetActive (false);
			break;
		case 2:
			Preferences.Instance.Corn = 1;
			Preferences.Instance.Score1 =  Preferences.Instance.Score1 - price;
			confirm.SetActive (false);
			transform.gameObject.SetActive (false);
			break;
		case 3:
			Preferences.Instance.SugarCane = 1;
			Preferences.Instance.Score1 =  Preferences.Instance.Score1 - price;
			confirm.SetActive (false);
			transform.gameObject.SetActive (false);
			break;
		case 4:
			Preferences.Instance.SunFlower = 1;
			Preferences.Instance.Score1 =  Preferences.Instance.Score1 - price;
			confirm.SetActive (false);
			transform.gameObject.SetActive (false);
			break;
		}


		// This runs after every case, so the shop's lock buttons and score text reread the values
		// just saved.
		manager.Lock_Crops ();
	}


	public void Cancel_Buy()
	{
		confirm.SetActive (false);
		transform.gameObject.SetActive (false);
	}

	public void More_Money()
	{
		Debug.Log("In App");
	}

	/// <summary>
	/// Buy_crop only ever activates a panel, so closing the popup has to hide not_Enough
	/// explicitly.
	/// </summary>
	public void Cancel_NotEnought()
	{
		not_Enough.SetActive (false);
		transform.gameObject.SetActive (false);
	}
}
