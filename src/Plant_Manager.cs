/*
 * Shows the saved crop on every plot, whichever plot is selected. Start reads the selected plot,
 * and Manage_Plants maps this object's Plant value to plot 1 to 6 and passes on that plot's crop
 * name. SetField_Plants activates the matching crop object. For the selected plot only, it also
 * moves that object and its direct children to layer 11.
 */
using UnityEngine;

public class Plant_Manager : MonoBehaviour {

	public Plant plant;
	public GameObject[] levels;
	public int current_Plot;
	public int Selected_Plot;
	// Use this for initialization
	void Start () {
		Selected_Plot = Preferences.Instance.PlotNumber;
		Manage_Plants ();
	}

	//this function handles landplots and there choosen stuff
	public void Manage_Plants()
	{

		switch (plant) 
		{
		case Plant.Plant1:
			current_Plot = 1;
				SetField_Plants (Preferences.Instance.P1_Crop);
				break;

		case Plant.Plant2:
			current_Plot = 2;
				SetField_Plants (Preferences.Instance.P2_Crop);
				break;

		case Plant.Plant3:
			current_Plot = 3;
				SetField_Plants (Preferences.Instance.P3_Crop);
				break;

		case Plant.Plant4:
			current_Plot = 4;
				SetField_Plants (Preferences.Instance.P4_Crop);
				break;

		case Plant.Plant5:
			current_Plot = 5;
				SetField_Plants (Preferences.Instance.P5_Crop);
				break;


		case Plant.Plant6:
			current_Plot = 6;
				SetField_Plants (Preferences.Instance.P6_Crop);
				break;

		default:
			break;
		}
	}


	//Handles chosen crops
	private void SetField_Plants(string crop_Name)
	{
		// Crop names must match the saved tags exactly, with 'wheat' in lower case. The null crop
		// of an empty plot matches nothing. For example, plot 3 holding Corn activates levels[3].
		switch (crop_Name) {
		case "wheat":
			levels [0].SetActive (true);
			if (Selected_Plot == current_Plot) {
				levels [0].layer = 11;
				Change_Layer (levels [0].transform);
			}
			break;
		case "Rice":
			levels [1].SetActive (true);
			if (Selected_Plot == current_Plot) {
				levels [1].layer = 11;
				Change_Layer (levels [1].transform);
			}
			break;
		case "Cotton":
			levels [2].SetActive (true);
			if (Selected_Plot == current_Plot) {
				levels [2].layer = 11;
				Change_Layer (levels [2].transform);
			}
			break;
		case "Corn":
			levels [3].SetActive (true);
			if (Selected_Plot == current_Plot) {
				levels [3].layer = 11;
				Change_Layer (levels [3].transform);
			}
			break;
		case "SugarCane":
			levels [4].SetActive (true);
			if (Selected_Plot == current_Plot) {
				levels [4].layer = 11;
				Change_Layer (levels [4].transform);
			}
			break;
		case "SunFlower":
			levels [5].SetActive (true);
			if (Selected_Plot == current_Plot) {
				levels [5].layer = 11;
				Change_Layer (levels [5].transform);
			}
			break;
		default:
			
			break;
		}
	}


	private void Change_Layer(Transform parent)
	{
		// Sets direct children only; deeper objects keep their layer.
		foreach (Transform my_Child in parent)
		{  
			my_Child.gameObject.layer = 11; 
		}
	}
}
