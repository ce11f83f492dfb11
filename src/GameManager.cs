/*
 * Runs one farming level. On start it reads the chosen plot and that plot's stage from
 * Preferences, then shows the matching arrow and story text. CloseStory starts a 300-second
 * countdown and, on a first play, a tutorial that advances on taps. The timer ticks once a second
 * through InvokeRepeating; reaching zero calls GameOver once, and LevelComplete cancels the timer.
 * The static go flag blocks tap counting until the story panel closes, and the pause, retry,
 * next-level and menu handlers change Time.timeScale or load scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public GameObject pnStory,third_Tutorial;
	public GameObject[] arrow,tutorial;
	public Text txtStory;
	public GameObject backGround,pause_Button;

	private string[] stories ={"WELCOME TO SEASON, FOLLOW THT ARROW DIRECTION, PLOW THE FIELD.",
		" ITS SEEDING TIME, SEED THE FIELD","WATERING IS MOST IMPORTANT ITS TIME TO GIVE WATER TO SMALL PLANTS"
		,"WOW NOW ITS TIME TO HARVEST THE FIELD, THE CROP IS READY NOW FOR MARKET"};

	public static bool go;

	public Text txtTimer;
	private int secondsLeft=300;
	private bool isOver;

	private int plotNumber,process_Number;

	public GameObject pnLevelComplete;
	public GameObject pnGameOver;
	public GameObject pnPaused,nextButton;
	public GameObject pnPleaseWait;

	int flag;
	// Use this for initialization
	void Start () {
		// LateStart hides the background half a second later; the delay uses scaled time, which is
		// set to 1 below.
		Invoke ("LateStart",0.5f);
		// A Tutorial value of 0 makes CloseStory run the tutorial; any other value disables Update
		// there.
		flag=Preferences.Instance.Tutorial;
		Handheld.StopActivityIndicator ();

		// PlotNumber is 1-based, so plot 1 shows arrow[0].
		arrow[Preferences.Instance.PlotNumber-1].SetActive (true);
		plotNumber = Preferences.Instance.PlotNumber;

		// GetStory must run before the stories lookup because it sets process_Number, which is
		// 1-based: stage 1 gives the plowing text and stage 4 the harvest text, while 0 would
		// index -1 and throw.
		GetStory ();

		pnStory.SetActive (true);
		Time.timeScale = 1f;

		txtStory.text = stories [process_Number-1];
		AudioListener.pause = false;

		// 16 is the highest level, the same cap NextLevel uses, so no next button is shown.
		if(Preferences.Instance.Level==16)
		{
			nextButton.SetActive (false);
		}

		txtTimer.text = secondsLeft.ToString ();

		ZalrefenSdk.Instance.LogScreen ("Level : "+Preferences.Instance.Level);

		ZalrefenSdk.Instance.HideBanner ();

		pnPleaseWait.SetActive (false);

		// go stays false until CloseStory, so taps made while the story is showing are not
		// counted.
		go = false;


	}
	void Awake()
	{
	
		ZalrefenSdk.Instance.ShowSequence(0);
	}
	void LateStart()
	{
		
		backGround.SetActive (false);
	}
	int count;
	// Update is called once per frame
	void Update () {

		// The second counted tap swaps tutorial[0] for tutorial[1] after two seconds, and the
		// third hides tutorial[1] and disables this component.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began&&touch.phase!=TouchPhase.Canceled&&go)
			{
				count++;
			
				if(count==2)
				{
					StartCoroutine (Next_Tutorial (1));
				}
				if(count==3)
				{
					StartCoroutine (Next_Tutorial (2));
				}
		
			}
		}
		}
	public void CloseStory()
	{
		// The first tick comes after one second, so with secondsLeft at 300 the game ends about
		// five minutes later.
		InvokeRepeating ("timer", 1, 1);
		go = true;
		pause_Button.SetActive (true);
		Time.timeScale = 1f;
		AudioListener.pause = false;
		pnStory.SetActive (false);

		
		if(flag==0)
		{
			third_Tutorial.SetActive (true);
			tutorial [0].SetActive (true);

		}
		else
		{
			// With no tutorial, Update is turned off and taps are never counted.
			enabled = false;
		}


	}
	/// <summary>
	/// When num is 1, it hides tutorial[0] and shows tutorial[1]; when num is 2, it hides
	/// tutorial[1] and disables the component.
	/// </summary>
	IEnumerator Next_Tutorial(int num)
	{
		yield return new WaitForSeconds(2f);
		tutorial [num-1].SetActive (false);
		if (num == 2) {
			enabled = false;
		} else {
			tutorial [num].SetActive (true);
		}
		}
	/// <summary>
	/// The repeating invoke keeps firing after zero, so isOver makes GameOver run only once; the
	/// label stops at 1 because it updates only while the count is above zero.
	/// </summary>
	private void timer()
	{
		secondsLeft--;
		if (secondsLeft <= 0) {


			if (!isOver) {
				GameOver ();
				isOver = true;
			}

		} else {

			txtTimer.text = secondsLeft.ToString ();
		}
	}

	private void GetStory()
	{
		switch(plotNumber)
		{
		case 1:
			process_Number = Preferences.Instance.P1_Level;

			break;
		case 2:
			process_Number = Preferences.Instance.P2_Level;

			break;
		case 3:
			process_Number = Preferences.Instance.P3_Level;

			break;
		case 4:
			process_Number = Preferences.Instance.P4_Level;

			break;
		case 5:
			process_Number = Preferences.Instance.P5_Level;

			break;
		case 6:
			process_Number = Preferences.Instance.P6_Level;

			break;



		}
	}
	public void Paused()
	{
		pnPaused.SetActive (true);
		// A time scale of 0 also stalls scaled waits such as WaitForSeconds until Resume sets it
		// back to 1.
		Time.timeScale = 0;
		AudioListener.pause = true;
		ZalrefenSdk.Instance.ShowSequence (1);
	}
	public void Resume()
	{
		Time.timeScale = 1f;
		AudioListener.pause = false;
		pnPaused.SetActive (false);
		ZalrefenSdk.Instance.HideBanner ();
	}
	public void MoreFun()
	{
		Application.OpenURL (ZalrefenSdk.Instance.MoreFunURL ());

	}
	public void MainMenu()
	{
		pnPleaseWait.SetActive (true);
		Application.LoadLevel ("MainMenu");


	}

	public void Retry()
	{
		// Retry can be called from the pause panel while timeScale is 0, and the time scale is
		// global, so it is reset before loading.
		Time.timeScale = 1f;
	
		pnPleaseWait.SetActive (true);
		Application.LoadLevel ("LoadingScene");

	}
	public void NextLevel()
	{
		// At level 16 the counter stays the same, so the same level is loaded again.
		if (Preferences.Instance.Level < 16) {
			Preferences.Instance.Level++;
		}

		pnPleaseWait.SetActive (true);
		Application.LoadLevel ("LoadingScene");

	}
	public void LevelComplete()
	{
		// Cancelling the timer stops a finished level from still reaching GameOver.
		CancelInvoke ("timer");
		StartCoroutine (pleaseWait ());
	}
	private void GameOver()
	{
		pnGameOver.SetActive (true);
		ZalrefenSdk.Instance.ShowSequence(1);
		StartCoroutine (waitOver ());
	}
	/// <summary>
	/// The game-over panel stays up for two seconds before level selection loads.
	/// </summary>
	IEnumerator waitOver()
	{
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("Level_Selection");
	}
	IEnumerator pleaseWait()
	{
		yield return new WaitForSeconds (1f);
		ZalrefenSdk.Instance.ShowSequence(1);
	}
}
