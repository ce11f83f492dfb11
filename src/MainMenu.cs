/*
 * Drives the main menu screens through one Animator. Each button plays a state, and the out
 * animations wait for a delay before going back to MainMenuAnim. Start counts visits in
 * Preferences.RateUs and shows the rate prompt on every third visit.
 */
using UnityEngine;
using System.Collections;


public class MainMenu : MonoBehaviour {
	public Animator allAnim;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		AudioListener.pause = false;
		allAnim.Play ("MainMenuAnim");

		Preferences.Instance.RateUs++;
		// The count is raised before the check, so the prompt shows on visits 3, 6, 9 and so on.
		if(Preferences.Instance.RateUs%3==0)
		{
			allAnim.Play ("RateUsAnim");
		}
	}

	// Update is called once per frame
	void Update () {
		// On Android the back key arrives as Escape, so it opens the exit prompt.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			allAnim.Play ("ExitAnim");
		}
	}

	public void Play()
	{
		allAnim.Play ("LevelselectionAnim");
	}
	public void Back()
	{
		allAnim.Play ("LevelselectionOutAnim");
		StartCoroutine (waitPlease(1f));
	}
	public void Help()
	{
		allAnim.Play ("helpAnim");
	}
	public void HideHelp()
	{
		allAnim.Play ("MainMenuAnim");
	}
	public void MoreFun()
	{

	}

	public void Exit()
	{
		allAnim.Play ("ExitAnim");
	}
	public void YesExit()
	{
		Application.Quit ();
	}
	public void NoExit()
	{
		allAnim.Play ("ExitOutAnim");
		StartCoroutine (waitPlease(0.2f));
	}
	public void RateUs()
	{

	}
	public void NowRateUs()
	{
	
	}
	public void LaterRateUs()
	{
	allAnim.Play ("RateUsOutAnim");
		StartCoroutine (waitPlease(0.2f));
	}

	/// <summary>
	/// The delay lets the out animation finish; it uses scaled time, which Start sets to 1.
	/// </summary>
	IEnumerator waitPlease(float t)
	{
		yield return new WaitForSeconds(t);
		allAnim.Play ("MainMenuAnim");
	}
	}
