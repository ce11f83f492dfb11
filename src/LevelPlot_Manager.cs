/*
 * Shows the crop saved for one plot. The plot value picks which saved crop name is read, and
 * SetPlot turns on the matching model in crops.
 */
using UnityEngine;

public class LevelPlot_Manager : MonoBehaviour
{

    public Plot plot;
    public GameObject[] crops;
    // Use this for initialization
    void Start()
    {
        Plot_Manage();

    }

    public void Plot_Manage()
    {
        // Each plot reads its own saved crop string; a plot value outside the six cases shows
        // nothing.
        switch (plot)
        {
            case Plot.Plot1:
				SetPlot (Preferences.Instance.P1_Crop);
                break;
            case Plot.Plot2:
				SetPlot (Preferences.Instance.P2_Crop);

                break;
            case Plot.Plot3:
				SetPlot (Preferences.Instance.P3_Crop);
                break;
            case Plot.Plot4:
               SetPlot(Preferences.Instance.P4_Crop);

                break;
            case Plot.Plot5:
               SetPlot(Preferences.Instance.P5_Crop);

                break;
            case Plot.Plot6:
				SetPlot (Preferences.Instance.P6_Crop);

                break;

        }
    }
	/// <summary>
	/// Matching is exact and case-sensitive, so "wheat" must be lowercase and the others
	/// capitalised. An unknown or null name turns on nothing, and crops needs six entries in this
	/// order.
	/// </summary>
	private void SetPlot(string crop)
	{
		switch (crop)
		{
		case "wheat":
			crops[0].SetActive(true);

			break;
		case "Rice":
			crops[1].SetActive(true);

			break;
		case "SugarCane":
			crops[2].SetActive(true);

			break;

		case "SunFlower":
			crops[3].SetActive(true);

			break;

		case "Corn":
			crops[4].SetActive(true);

			break;
		case "Cotton":
			crops[5].SetActive(true);

			break;

		}

	}
}
