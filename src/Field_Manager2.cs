/*
 * Shows the saved land level for every plot except the selected one. Start reads the selected plot
 * number, and Manage_Field maps this object's FieldD value to plot 1 to 6. No layer is changed.
 */
using UnityEngine;

public class Field_Manager2 : MonoBehaviour {

	public FieldD field;
	public GameObject[] levels;
	public int current_Plot;
	public int Selected_Plot;
	// Use this for initialization
	void Start () {
		Selected_Plot = Preferences.Instance.PlotNumber;
		Manage_Field ();
	}

	public void Manage_Field()
	{

		switch (field) 
		{

		case FieldD.FieldD1:
			current_Plot = 1;
			// This is the inverse of Field_Manager's check, so the selected plot shows nothing
			// here.
			if (current_Plot != Selected_Plot) {
				SetField (Preferences.Instance.P1_Level);
			}
			break;

		case FieldD.FieldD2:
			current_Plot = 2;
			if (current_Plot != Selected_Plot) {
				SetField (Preferences.Instance.P2_Level);
			}
			break;

		case FieldD.FieldD3:
			current_Plot = 3;
			if (current_Plot != Selected_Plot) {
				SetField (Preferences.Instance.P3_Level);
			}
			break;

		case FieldD.FieldD4:
			current_Plot = 4;
			if (current_Plot != Selected_Plot) {
				SetField (Preferences.Instance.P4_Level);
			}
			break;

		case FieldD.FieldD5:
			current_Plot = 5;
			if (current_Plot != Selected_Plot) {
				SetField (Preferences.Instance.P5_Level);
			}
			break;


		case FieldD.FieldD6:
			current_Plot = 6;
			if (current_Plot != Selected_Plot) {
				SetField (Preferences.Instance.P6_Level);
			}
			break;
		default:
			break;
		}


	}

	private void SetField(int level)
	{
		// Levels 1 to 4 activate levels[level-1]. Level 0, an empty plot, activates nothing.
		switch (level) {

		case 1:
			levels [0].SetActive (true);


			break;

		case 2:
			levels [1].SetActive (true);

			break;

		case 3:
			levels [2].SetActive (true);

			break;

		case 4:
			levels [3].SetActive (true);

			break;


		default:
			break;
		}

	}
}
