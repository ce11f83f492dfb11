/*
 * Drives the main menu through the host: its panels and animator states, the help and exit
 * dialogs, the store links, the rating prompt's visit counter, and the jump from a picked level
 * through the loading screen to the field. One Music clone is made and kept across scene loads,
 * and the loading screen drops it.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensWithItsPanelAndOneMusicKeptAcrossScenes ()
	{
		using Game game = new Game ();
		Assert.Contains ("log sdk screen Main Menu", game.Output);
		string canvas = game.Do ("show Canvas");
		Assert.Contains ("child MainMenuPanel active=True", canvas);
		Assert.Contains ("child Help active=False", canvas);
		Assert.Contains ("child ExitDialog active=False", canvas);
		Assert.Contains ("child PleaseWait active=False", canvas);
		Assert.Contains ("state=\"MainMenuAnim\"", game.Do ("show MenuAnimator"));
		// Returning to the menu must not add a second Music clone; the one kept across scenes
		// carries the Audio tag.
		game.Do ("send Canvas Play", "send LevelManager Load_Menu");
		Assert.Equal (1, game.Count ("Music(Clone)"));
		Assert.Equal ("Audio", Host.Find ("Music(Clone)").tag);
		Assert.DoesNotContain ("error", game.Output);
	}

	[Fact]
	public void EveryThirdVisitPlaysTheRatingPrompt ()
	{
		using Game game = new Game ("RateUs=1");
		Assert.Contains ("state=\"MainMenuAnim\"", game.Do ("show MenuAnimator"));
		game.Do ("send Canvas Play", "send LevelManager Load_Menu");
		Assert.Contains ("state=\"RateUsAnim\"", game.Do ("show MenuAnimator"));
		game.Do ("send Canvas Play", "send LevelManager Load_Menu");
		Assert.Contains ("state=\"MainMenuAnim\"", game.Do ("show MenuAnimator"));
		Assert.Contains ("pref RateUs=4", game.Do ("prefs"));
	}

	[Fact]
	public void DialogsShowAndHideAndTheAnimatorFollows ()
	{
		using Game game = new Game ();
		game.Do ("send Canvas Help");
		Assert.True (game.Active ("Help"));
		game.Do ("send Canvas CloseHelp", "send Canvas Exit");
		Assert.False (game.Active ("Help"));
		Assert.True (game.Active ("ExitDialog"));
		game.Do ("send Canvas NoExit");
		Assert.False (game.Active ("ExitDialog"));
		// Play and Back go to level selection and out again, returning to MainMenuAnim after a
		// second. NoExit does the same for the exit dialog, Escape opens it, and YesExit prints
		// quit.
		Assert.Contains ("state=\"LevelselectionAnim\"", game.Do ("send MenuAnimator Play", "show MenuAnimator"));
		Assert.Contains ("state=\"LevelselectionOutAnim\"", game.Do ("send MenuAnimator Back", "show MenuAnimator"));
		Assert.Contains ("state=\"MainMenuAnim\"", game.Do ("wait 1", "show MenuAnimator"));
		Assert.Contains ("state=\"ExitOutAnim\"", game.Do ("send MenuAnimator NoExit", "show MenuAnimator"));
		Assert.Contains ("state=\"MainMenuAnim\"", game.Do ("wait 0.2", "show MenuAnimator"));
		Assert.Contains ("state=\"ExitAnim\"", game.Do ("key Escape", "show MenuAnimator"));
		Assert.Contains ("quit", game.Do ("send Canvas YesExit"));
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStoreAndLaterHidesThePrompt ()
	{
		using Game game = new Game ();
		Assert.Contains ("url " + ZalrefenSdk.Instance.rateUsUrl, game.Do ("send Canvas Rate"));
		Assert.Contains ("url " + ZalrefenSdk.Instance.moreFunUrl, game.Do ("send Canvas MoreFun"));
		game.Do ("send Canvas Later");
		Assert.False (game.Active ("RateUsDialog"));
		Assert.Contains ("state=\"RateUsOutAnim\"", game.Do ("send MenuAnimator LaterRateUs", "show MenuAnimator"));
		Assert.Contains ("state=\"MainMenuAnim\"", game.Do ("wait 0.2", "show MenuAnimator"));
	}

	[Fact]
	public void PlayOpensThePlotScreen ()
	{
		using Game game = new Game ();
		Assert.Contains ("scene Level_Selection", game.Do ("send Canvas Play"));
	}

	[Fact]
	public void PickingALevelSavesItAndLoadsTheLastOpenedField ()
	{
		using Game game = new Game ("PlotNumber=2", "P2_Level=1", "P2_Crop=wheat");
		// Picking level 5 shows the spinner before LoadingScene. After 0.2 seconds GamePlay is up
		// with Level=5 saved, and PlotNumber=2 makes Arrow2 active.
		string shown = game.Do ("send Canvas _btnSelectLevel 5", "wait 0.2");
		Assert.Contains ("spinner on\nscene LoadingScene", shown.Replace ("\r", ""));
		Assert.Contains ("scene GamePlay", shown);
		Assert.Contains ("pref Level=5", game.Do ("prefs"));
		Assert.True (game.Active ("Arrow2"));
	}

	[Fact]
	public void LoadingDropsTheMusicAndFollowsTheLoad ()
	{
		using Game game = new Game ("PlotNumber=1", "P1_Level=1", "P1_Crop=wheat");
		// The bar follows the stub's load, which rises 0.3 per frame to 0.9 and then finishes. The
		// bar reads 0.3 and then 0.6, and one more frame brings GamePlay, while the music clone
		// and the static Music.created2 flag are already gone.
		string shown = game.Do ("send Canvas _btnSelectLevel 1", "show LoadBar");
		Assert.Contains ("spinner on", shown);
		Assert.Equal (0, game.Count ("Music(Clone)"));
		Assert.False (Music.created2);
		Assert.Contains ("fillAmount=0.3", game.Do ("show LoadBar"));
		Assert.Contains ("fillAmount=0.6", game.Do ("show LoadBar"));
		Assert.Contains ("scene GamePlay", game.Do ("wait 0.02"));
	}
}
