/*
 * Activates the saved crop object for the plot named by this object's PlantD value, with no layer
 * change and regardless of which plot is selected. Manage_Plants maps PlantD1 to PlantD6 onto
 * plots 1 to 6, and SetField_Plants picks the object by crop name.
 */
using UnityEngine;

public class Plant_Manager2 : MonoBehaviour {

	public PlantD plant;
	public GameObject[] levels;
	public int current_Plot;
	public int Selected_Plot;
	// Use this for initialization
	void Start () {
		Selected_Plot = Preferences.Instance.PlotNumber;
		Manage_Plants ();
	}
	public void Manage_Plants()
	{

		switch (plant) 
		{
		case PlantD.PlantD1:
			current_Plot = 1;

			SetField_Plants (Preferences.Instance.P1_Crop);

			break;

		case PlantD.PlantD2:
			current_Plot = 2;

			SetField_Plants (Preferences.Instance.P2_Crop);

			break;

		case PlantD.PlantD3:
			current_Plot = 3;

			SetField_Plants (Preferences.Instance.P3_Crop);

			break;

		case PlantD.PlantD4:
			current_Plot = 4;

			SetField_Plants (Preferences.Instance.P4_Crop);

			break;

		case PlantD.PlantD5:
			current_Plot = 5;

			SetField_Plants (Preferences.Instance.P5_Crop);

			break;


		case PlantD.PlantD6:
			current_Plot = 6;

			SetField_Plants (Preferences.Instance.P6_Crop);


			break;
		default:
			break;
		}
	}



	private void SetField_Plants(string crop_Name)
	{
		// The order wheat, Rice, Cotton, Corn, SugarCane, SunFlower maps to levels[0] through
		// levels[5]. Names are case-sensitive, and an empty plot's null crop activates nothing.
		switch (crop_Name) {
		case "wheat":
			levels [0].SetActive (true);

			break;
		case "Rice":
			levels [1].SetActive (true);

			break;
		case "Cotton":
			levels [2].SetActive (true);

			break;
		case "Corn":
			levels [3].SetActive (true);

			break;
		case "SugarCane":
			levels [4].SetActive (true);

			break;
		case "SunFlower":
			levels [5].SetActive (true);

			break;
		default:

			break;
		}
	}
}
