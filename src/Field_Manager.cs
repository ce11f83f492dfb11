/*
 * Builds the selected plot's field in the farming scene. Start reads the plot number chosen on the
 * plot screen. Manage_Field maps this object's Field value to plot 1 to 6, and only on a match
 * does it show the saved land level and the planted crop. The chosen level object and its direct
 * children move to layer 11. The crop choice also sets the static TriggerWithFieldObjects.flag.
 */
using UnityEngine;

public class Field_Manager : MonoBehaviour {

    public Field field;
    public GameObject[] levels;
    public GameObject[] seeding;
    /// <summary>
    /// Plot number this component stands for, set by Manage_Field from its Field value.
    /// </summary>
    public int current_Plot;
    /// <summary>
    /// Copied from Preferences.PlotNumber, the value Crop_Manager.OnClick saves when a ready plot
    /// is clicked.
    /// </summary>
    public int Selected_Plot;
    // Use this for initialization
    void Start()
    {
        Selected_Plot = Preferences.Instance.PlotNumber;
        Manage_Field();
    }

    //this function handles landplots and there choosen stuff
    public void Manage_Field()
    {

        switch (field)
        {

            case Field.Field1:
                current_Plot = 1;
                // A field that does not match the selected plot shows nothing from this component.
                if (current_Plot == Selected_Plot)
                {
                    SetField(Preferences.Instance.P1_Level);
                    SetField_Plants(Preferences.Instance.P1_Crop);
                }
                break;

            case Field.Field2:
                current_Plot = 2;
                if (current_Plot == Selected_Plot)
                {
                    SetField(Preferences.Instance.P2_Level);
                    SetField_Plants(Preferences.Instance.P2_Crop);
                }
                break;

            case Field.Field3:
                current_Plot = 3;
                if (current_Plot == Selected_Plot)
                {
                    SetField(Preferences.Instance.P3_Level);
                    SetField_Plants(Preferences.Instance.P3_Crop);
                }
                break;

            case Field.Field4:
                current_Plot = 4;
                if (current_Plot == Selected_Plot)
                {
                    SetField(Preferences.Instance.P4_Level);
                    SetField_Plants(Preferences.Instance.P4_Crop);
                }
                break;

            case Field.Field5:
                current_Plot = 5;
                if (current_Plot == Selected_Plot)
                {
                    SetField(Preferences.Instance.P5_Level);
                    SetField_Plants(Preferences.Instance.P5_Crop);
                }
                break;


            case Field.Field6:
                current_Plot = 6;
                if (current_Plot == Selected_Plot)
                {
                    SetField(Preferences.Instance.P6_Level);
                    SetField_Plants(Preferences.Instance.P6_Crop);
                }
                break;

            default:
                break;
        }
    }



    //Handles land
    private void SetField(int level)
    {
        // Levels 1 to 4 show levels[level-1]. Level 0 or any other value shows nothing.
        switch (level)
        {

            case 1:
                levels[0].SetActive(true);
                // This is always true here, because Manage_Field calls SetField only for the
                // selected plot.
                if (Selected_Plot == current_Plot)
                {
                    levels[0].layer = 11;
                    Change_Layer(levels[0].transform);
                }
                break;

            case 2:
                levels[1].SetActive(true);
                if (Selected_Plot == current_Plot)
                {
                    levels[1].layer = 11;
                    Change_Layer(levels[1].transform);
                }
                break;

            case 3:
                levels[2].SetActive(true);
                if (Selected_Plot == current_Plot)
                {
                    levels[2].layer = 11;
                    Change_Layer(levels[2].transform);
                }
                break;

            case 4:
                levels[3].SetActive(true);
                if (Selected_Plot == current_Plot)
                {
                    levels[3].layer = 11;
                    Change_Layer(levels[3].transform);
                }
                break;


            default:
                break;
        }
    }


    //Handles chosen crops
    private void SetField_Plants(string crop_Name)
    {
        // Reset first, so the flag is true only while Rice is planted on the selected plot and
        // does not carry over from an earlier field.
        TriggerWithFieldObjects.flag = false;
        // Names are case-sensitive and come from the crop tag DragHandler saved: 'wheat' is lower
        // case while the rest are capitalised. A null or unknown name activates nothing.
        switch (crop_Name)
        {
            case "wheat":
                seeding[0].SetActive(true);
                break;
            case "Rice":
                TriggerWithFieldObjects.flag = true;
                seeding[1].SetActive(true);
                break;
            case "Cotton":
                seeding[2].SetActive(true);
                break;
            case "Corn":
                seeding[3].SetActive(true);
                break;
            case "SugarCane":
                seeding[4].SetActive(true);
                break;
            case "SunFlower":
                seeding[5].SetActive(true);
                break;
            default:

                break;
        }
    }

    private void Change_Layer(Transform parent)
    {
        // Only direct children change layer; grandchildren keep their own layer.
        foreach (Transform my_Child in parent)
        {
            my_Child.gameObject.layer = 11;
        }
    }
}
