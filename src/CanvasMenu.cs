/*
 * Drives the main menu. Start resets global time and audio pause, makes sure an Audio-tagged sound
 * object exists, and sets the panels to their opening state. The public methods are UI button
 * handlers: they toggle panels, open links supplied by the SDK singleton, quit, or store a chosen
 * level in Preferences and load the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CanvasMenu : MonoBehaviour
{
	public GameObject mainMenu;
	public GameObject help;
	public GameObject exitDial;
	public GameObject rateUsDial;
	public GameObject pleaseWait;
    public GameObject sound;

	public Animator crossPromoLevel;

	public static bool testAd = false;
	void Start ()
    {
        // Resetting these here undoes any pause left over from an earlier scene, which would
        // otherwise leave the menu frozen or silent.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        // The sound prefab is spawned only when no Audio-tagged object survived from an earlier
        // scene, so copies don't pile up.
        if (GameObject.FindGameObjectWithTag("Audio") == null)
        {
            Instantiate(sound);
        }

		help.SetActive (false);
		mainMenu.SetActive (true);
		exitDial.SetActive (false);
		pleaseWait.SetActive (false);
		Invoke("lateAd",2f);

        ZalrefenSdk.Instance.LogScreen("Main Menu");
    }

	void lateAd(){
	}


	public void btnBackToMenu ()
    {
		mainMenu.SetActive (true);
	}
	public void Play ()
    {
		Application.LoadLevel ("Level_Selection");
	}
	public void Help ()
    {
		help.SetActive (true);
	}
	public void CloseHelp ()
    {
		help.SetActive (false);
	}
	public void MoreFun()
    {
		Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());
	}

	public void Rate ()
    {
        Application.OpenURL(ZalrefenSdk.Instance.RateUsURL());
    }

	public void Exit ()
    {
		exitDial.SetActive (true);
	}
	public void YesExit ()
    {
		Application.Quit ();
	}
	public void NoExit ()
    {
		exitDial.SetActive (false);
	}
	public void Later ()
    {
		rateUsDial.SetActive (false);
	}
	public void _btnSelectLevel (int level)
    {
			// The spinner and please-wait panel go up before the level is stored, because
			// LoadLevel blocks until the next scene replaces this one.
			LevelSelection.startDialog ();
			pleaseWait.SetActive (true);
            Preferences.Instance.Level = level;
		    Application.LoadLevel ("LoadingScene");
	}
}
