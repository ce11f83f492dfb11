/*
 * Shows one plot's growing crop and its five-minute growth timer on the plot screen. Manage_Crop
 * loads the plot's lock state, planting time and level from Preferences, then activates the
 * matching crop object and fill image. While the lock is 0, Update advances that image. Once five
 * minutes have passed since the saved time, Update stores lock 1 and reloads. OnClick records the
 * plot number and loads the loading scene only when the plot's lock is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Crop_Manager : MonoBehaviour {

	public PlotNumber plot;

	public GameObject[] crop;
	public Image[] Image;

	public Image recent_Image;


	/// <summary>
	/// Planting time decoded from myTime. It stays at its default value when no time string is
	/// saved.
	/// </summary>
	private DateTime oldDate;
	/// <summary>
	/// 0 while the crop is growing and 1 once it is ready. Manage_Crop copies it from the plot's
	/// Px_Lock value.
	/// </summary>
	private int lock1;
	private string myTime;

	/// <summary>
	/// True once the timer has finished or was never needed, which stops Update from checking.
	/// </summary>
	private bool flag;
	// Use this for initialization
	void Start () {
		
		// This must run first, because it loads the lock1 and myTime values that the checks below
		// read.
		Manage_Crop ();
		if (lock1 == 0) {

			if (myTime != null) {
				// The saved string holds the Int64 produced by DateTime.ToBinary. Convert parses
				// it and FromBinary restores the date.
				oldDate = DateTime.FromBinary (Convert.ToInt64 (myTime));
			}
		} else {
			flag = true;
		}
	}

	//tracks the time passed since planting and unlocks the plot after five minutes
	void Update()
	{
		if (lock1 == 0 && flag == false) {
			var difference = DateTime.Now.Subtract (oldDate);
			if (difference.TotalMinutes >= 5)
			{
				Set_UnLOck ();
				// Reloads lock1 from Preferences, which now reads 1, so OnClick starts to respond.
				Manage_Crop ();
				flag = true;
			}

			// Fraction of the 300-second wait. For example, 150 seconds elapsed gives 0.5.
			recent_Image.fillAmount = ((float)difference.TotalSeconds) / 300 ;
		}
			
	}

	//to decide which plot is harvested and which is harvesting
	public void Manage_Crop()
	{

		switch (plot) 
		{
		case PlotNumber.Plot1:
			lock1 = Preferences.Instance.P1_Lock;
			myTime = Preferences.Instance.P1_Time;

			SetCrop (Preferences.Instance.P1_Level);
			break;
		case PlotNumber.Plot2:
			lock1 = Preferences.Instance.P2_Lock;
			myTime = Preferences.Instance.P2_Time;

			SetCrop (Preferences.Instance.P2_Level);
			break;
		case PlotNumber.Plot3:
			lock1 = Preferences.Instance.P3_Lock;
			myTime = Preferences.Instance.P3_Time;

			SetCrop (Preferences.Instance.P3_Level);
			break;
		case PlotNumber.Plot4:
			lock1 = Preferences.Instance.P4_Lock;
			myTime = Preferences.Instance.P4_Time;

			SetCrop (Preferences.Instance.P4_Level);
			break;
		case PlotNumber.Plot5:
			lock1 = Preferences.Instance.P5_Lock;
			myTime = Preferences.Instance.P5_Time;

			SetCrop (Preferences.Instance.P5_Level);
			break;
		case PlotNumber.Plot6:
			lock1 = Preferences.Instance.P6_Lock;
			myTime = Preferences.Instance.P6_Time;

			SetCrop (Preferences.Instance.P6_Level);
			break;
		
		default:
			break;
		}
	}

	private void Set_UnLOck()
	{
		switch (plot) 
		{
		case PlotNumber.Plot1:
			Preferences.Instance.P1_Lock = 1;
			break;
		case PlotNumber.Plot2:
			Preferences.Instance.P2_Lock = 1;
			break;
		case PlotNumber.Plot3:
			Preferences.Instance.P3_Lock = 1;
			break;
		case PlotNumber.Plot4:
			Preferences.Instance.P4_Lock = 1;
			break;
		case PlotNumber.Plot5:
			Preferences.Instance.P5_Lock = 1;
			break;
		case PlotNumber.Plot6:
			Preferences.Instance.P6_Lock = 1;
			break;

		default:
			break;
		}
	}

	//set crop image and there animations for every type of crop

	private void SetCrop(int level)
	{
		// Levels 1 to 4 pick index level-1 in both arrays. Any other level changes nothing and
		// leaves recent_Image as it was.
		switch (level) {

		case 1:
			recent_Image = Image [0];
			crop [0].SetActive (true);

			break;

		case 2:
			recent_Image = Image [1];
			crop [1].SetActive (true);
			break;

		case 3:
			recent_Image = Image [2];
			crop [2].SetActive (true);

			break;
		case 4:
			recent_Image = Image [3];
			crop [3].SetActive (true);
			break;
		}
	}

	//a thing to get to next scene according to what plot was pressed
	public void OnClick()
	{
		switch (plot) {
		case PlotNumber.Plot1:
			if (lock1 == 1) {
				Preferences.Instance.PlotNumber = 1;
			}
			break;

		case PlotNumber.Plot2:
			if (lock1 == 1) {
				Preferences.Instance.PlotNumber = 2;
			}
			break;

		case PlotNumber.Plot3:
			if (lock1 == 1) {
				Preferences.Instance.PlotNumber = 3;
			}
			break;

		case PlotNumber.Plot4:
			if (lock1 == 1) {
				Preferences.Instance.PlotNumber = 4;
			}
			break;

		case PlotNumber.Plot5:
			if (lock1 == 1) {
				Preferences.Instance.PlotNumber = 5;
			}
			break;

		case PlotNumber.Plot6:
			if (lock1 == 1) {
				Preferences.Instance.PlotNumber = 6;
			}
			break;
		
		}

		// A growing plot (lock1 of 0) ignores clicks.
		if (lock1 == 1) {
			Load_Scene ();
		}
	}



	private void Load_Scene()
	{
		Application.LoadLevel ("LoadingScene");
	}
}
