/*
 * Activates the tool for the selected plot's saved level. Levels 1 to 3 show tools[0] to tools[2],
 * while level 4, level 0 or a plot number outside 1 to 6 shows none.
 */
using UnityEngine;

public class Tools_Monitor : MonoBehaviour {
	public GameObject[] tools;
	// Use this for initialization
	void Start () {
		Enable_Tools ();
	}

	private void Enable_Tools()
	{
		switch (Preferences.Instance.PlotNumber) {
		case 1:
			Enable (Preferences.Instance.P1_Level);
			break;

		case 2:
			Enable (Preferences.Instance.P2_Level);
			break;

		case 3:
			Enable (Preferences.Instance.P3_Level);
			break;

		case 4:
			Enable (Preferences.Instance.P4_Level);
			break;

		case 5:
			Enable (Preferences.Instance.P5_Level);
			break;

		case 6:
			Enable (Preferences.Instance.P6_Level);
			break;

		default:
			break;
		}
	}


	private void Enable(int level)
	{
		switch (level) {

		case 1:
			tools [0].SetActive (true);

			break;

		case 2:
			tools [1].SetActive (true);

			break;

		case 3:
			tools [2].SetActive (true);

			break;
		default:
			break;
		}
	}
}
