/*
 * Runs the level-selection screen. Crop panels open with a grow animation and close again. Every
 * scene change is preceded by the static startDialog spinner, which other scenes also call before
 * they load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour {

	public List<Button> selectionButtons = new List<Button>();

	public Sprite lockSprite;
	public Sprite unlockSprite;

    GameObject selectedCrop;

    void Start()
    {
    }


    void BackMainMenu()
    {
        Application.LoadLevel("Environment Selection");
		startDialog ();
    }

    public void btnCropSelection(GameObject panelCrop)
    {
        panelCrop.SetActive(true);
        selectedCrop = panelCrop;
        // Scales the panel up from 1% of its size to its set scale over one second.
        iTween.ScaleFrom(selectedCrop, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 0.01f), "time", 1f));
    }

    public void backCropSelection()
    {
        // Relies on btnCropSelection having run first to set selectedCrop.
        selectedCrop.SetActive(false);        
    }

	void LevelsCommon(int LevelNumber){
		Preferences.Instance.Level = LevelNumber;
		startDialog ();
		Application.LoadLevel("LoadingScene");
	}

	public static void startDialog(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator ();
		}
}
