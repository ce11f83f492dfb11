using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the plot screen: empty and planted plots, coin label, crop unlocks and clearing plots.
/// </summary>
public class Level_Manager : MonoBehaviour {
	//Provides main plots
	public GameObject[] plots;

	//Provides Dummy plots
	public GameObject[] dummy_Plots;

	//Provide Crops planted in field
	public GameObject[] field_Crops;

	//Panels like crops , crop manager
	public GameObject[] plot_Holder;

	public GameObject[] lockedButtons;

	public GameObject Notification;

	public GameObject startGuide;

	public GameObject sound;

	public Text text;

	//handles opp up to remove plots and there current features
	public GameObject notification;

	private int number;

	private bool flag;

	// Use this for initialization
	void Start () {

		// Creates the audio object only if none exists, so scene reloads do not stack sounds.
		if (GameObject.FindGameObjectWithTag ("Audio") == null) {
			Instantiate (sound);
		}

		text.text = Preferences.Instance.Score1.ToString ();
		Level_Manage ();
		Lock_Crops ();
		// Start of 0 means the player has never dragged a seed, so the guide shows.
		if (Preferences.Instance.Start == 0) {
			startGuide.SetActive (true);	
			startGuide.GetComponent<Animator> ().enabled = true;

		} else {
			startGuide.SetActive (false);
		}
	}

	//start_guide boolean handler to understand if pressed and if so disabled so only once show only
	public void setFalse()
	{
		startGuide.SetActive (false);
	}

	//This manages the level current stuff , when we put the plot on the plot we want it to build not as it is 
	public void Level_Manage () {

		// Stage 0 means empty: the drop target shows and any saved timer is cleared.
		if (Preferences.Instance.P1_Level == 0) {
			plots [0].SetActive (true);
			dummy_Plots [0].SetActive (true);
			Preferences.Instance.P1_Time = null;
		} else {
			// A planted plot hides its drop target and shows its crop panel and field crop.
			plot_Holder [0].SetActive (true);
			plots [0].SetActive (false);
			dummy_Plots [0].SetActive (false);
			field_Crops [0].SetActive (true);
		}

		if (Preferences.Instance.P2_Level == 0) {
			plots [1].SetActive (true);
			dummy_Plots [1].SetActive (true);
			Preferences.Instance.P2_Time = null;
		} else {
			plot_Holder [1].SetActive (true);
			plots [1].SetActive (false);
			dummy_Plots [1].SetActive (false);
			field_Crops [1].SetActive (true);
		}

		if (Preferences.Instance.P3_Level == 0) {
			plots [2].SetActive (true);
			dummy_Plots [2].SetActive (true);
			Preferences.Instance.P3_Time = null;
		} else {
			plot_Holder [2].SetActive (true);
			plots [2].SetActive (false);
			dummy_Plots [2].SetActive (false);
			field_Crops [2].SetActive (true);
		}

		if (Preferences.Instance.P4_Level == 0) {
			plots [3].SetActive (true);
			dummy_Plots [3].SetActive (true);
			Preferences.Instance.P4_Time = null;
		} else {
			plot_Holder [3].SetActive (true);
			plots [3].SetActive (false);
			dummy_Plots [3].SetActive (false);
			field_Crops [3].SetActive (true);
		}

		if (Preferences.Instance.P5_Level == 0) {
			plots [4].SetActive (true);
			dummy_Plots [4].SetActive (true);
			Preferences.Instance.P5_Time = null;
		} else {
			plot_Holder [4].SetActive (true);
			plots [4].SetActive (false);
			dummy_Plots [4].SetActive (false);
			field_Crops [4].SetActive (true);
		}

		if (Preferences.Instance.P6_Level == 0) {
			plots [5].SetActive (true);
			dummy_Plots [5].SetActive (true);
			Preferences.Instance.P6_Time = null;
		} else {
			plot_Holder [5].SetActive (true);
			dummy_Plots [5].SetActive (false);
			plots [5].SetActive (false);
			field_Crops [5].SetActive (true);
		}
	}


//Handles the lock in crops part slight cluttered here , this will manage if crop is lock or not
	public void Lock_Crops()
	{
		// Refreshed here too because a purchase lowers the coin count.
		text.text = Preferences.Instance.Score1.ToString ();
		// A value of 0 means still locked, so the lock button covers the crop.
		if (Preferences.Instance.Cotton == 0) {
			lockedButtons [0].SetActive (true);
		} else {
			lockedButtons [0].SetActive (false);
		}

		if (Preferences.Instance.Corn == 0) {
			lockedButtons [1].SetActive (true);
		} else {
			lockedButtons [1].SetActive (false);
		}

		if (Preferences.Instance.SugarCane == 0) {
			lockedButtons [2].SetActive (true);
		} else {
			lockedButtons [2].SetActive (false);
		}

		if (Preferences.Instance.SunFlower == 0) {
			lockedButtons [3].SetActive (true);
		} else {
			lockedButtons [3].SetActive (false);
		}
	}

	//remember these are button functions any changing of method here will cause serios problem
	public void UnLock_Crop1()
	{
		Notification.SetActive (true);
		// crop_Number must be set before set_Price and Buy_crop, which both read it.
		Notification.GetComponent<Buy_Crop> ().crop_Number = 1;
		Notification.GetComponent<Buy_Crop> ().set_Price ();
		Notification.GetComponent<Buy_Crop> ().Buy_crop ();
	}

	public void UnLock_Crop2()
	{
		Notification.SetActive (true);
		Notification.GetComponent<Buy_Crop> ().crop_Number = 2;
		Notification.GetComponent<Buy_Crop> ().set_Price ();
		Notification.GetComponent<Buy_Crop> ().Buy_crop ();
	}

	public void UnLock_Crop3()
	{
		Notification.SetActive (true);
		Notification.GetComponent<Buy_Crop> ().crop_Number = 3;
		Notification.GetComponent<Buy_Crop> ().set_Price ();
		Notification.GetComponent<Buy_Crop> ().Buy_crop ();
	}

	public void UnLock_Crop4()
	{
		Notification.SetActive (true);
		Notification.GetComponent<Buy_Crop> ().crop_Number = 4;
		Notification.GetComponent<Buy_Crop> ().set_Price ();
		Notification.GetComponent<Buy_Crop> ().Buy_crop ();
	}

	//Load main Scene
	public void Load_Menu()
	{
		Application.LoadLevel ("MainMenu");
	}



	//Remove Functions
		public void Remove(int plot_Number)
	{
		notification.SetActive (true);
		number = plot_Number;
	}

	/// <summary>
	/// Holding a plot for one second opens the remove popup; releasing earlier sets flag false
	/// and stops the press's coroutine.
	/// </summary>
	public void OnPointer_Down(int plot_Number)
	{
		StartCoroutine (showNow());
		flag = true;
		number = plot_Number;
	}

	public void OnPointer_Up()
	{
		flag = false;
		StopAllCoroutines ();
	}
	/// <summary>
	/// Each press starts its own coroutine, which a release stops before the one-second mark.
	/// </summary>
	IEnumerator showNow ()
	{
		yield return new WaitForSeconds (1);
		if (flag) {
			notification.SetActive (true);
		}
	}
	public void Confirm()
	{
		// Numbers outside 1 to 6 clear nothing but still close the popup and reload.
		switch (number) {

		case 1:
			Preferences.Instance.P1_Level = 0;
			Preferences.Instance.P1_Crop = null;
			Preferences.Instance.P1_Lock = 0;
			Preferences.Instance.P1_Time = null;
			break;

		case 2:
			Preferences.Instance.P2_Level = 0;
			Preferences.Instance.P2_Crop = null;
			Preferences.Instance.P2_Lock = 0;
			Preferences.Instance.P2_Time = null;
			break;

		case 3:
			Preferences.Instance.P3_Level = 0;
			Preferences.Instance.P3_Crop = null;
			Preferences.Instance.P3_Lock = 0;
			Preferences.Instance.P3_Time = null;
			break;

		case 4:
			Preferences.Instance.P4_Level = 0;
			Preferences.Instance.P4_Crop = null;
			Preferences.Instance.P4_Lock = 0;
			Preferences.Instance.P4_Time = null;
			break;

		case 5:
			Preferences.Instance.P5_Level = 0;
			Preferences.Instance.P5_Crop = null;
			Preferences.Instance.P5_Lock = 0;
			Preferences.Instance.P5_Time = null;
			break;

		case 6:
			Preferences.Instance.P6_Level = 0;
			Preferences.Instance.P6_Crop = null;
			Preferences.Instance.P6_Lock = 0;
			Preferences.Instance.P6_Time = null;
			break;
		
		}

		notification.SetActive (false);

		// Reloading rebuilds every plot from the cleared saved values.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Cancel()
	{
		notification.SetActive (false);
	}
}
