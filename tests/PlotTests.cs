/*
 * Drives the plot screen through a Game harness that is seeded with name=value preference pairs,
 * fed text commands through Do, and checked with Active, Count and the text each Do returns. Every
 * test first sends Play to Canvas, then plants seeds by dragging, buys crops against the coin
 * balance, clears plots by holding them, or waits on the growth timer. Several tests write
 * Preferences.Instance directly between commands, so the harness and that singleton are read as
 * one shared state.
 */
using System;
using Xunit;

public class PlotTests
{
	/// <summary>
	/// Gives the time the given number of seconds before now in DateTime.ToBinary text, the form
	/// seeded into P*_Time; Ago(150) stamps a step two and a half minutes old.
	/// </summary>
	static string Ago (double seconds)
	{
		return DateTime.Now.AddSeconds (-seconds).ToBinary ().ToString ();
	}

	[Fact]
	public void PlotScreenShowsCoinsPlotsLocksAndGuide ()
	{
		using Game game = new Game ("Score1=900", "P3_Level=2", "P3_Crop=Corn", "Corn=1");
		game.Do ("send Canvas Play");
		Assert.Contains ("text=\"900\"", game.Do ("show Coins"));
		// Plot1 has no saved crop, so its plot and dummy show; plot 3 is saved at level 2 with
		// Corn, so it hides both and shows its field crop instead.
		Assert.True (game.Active ("Plot1") && game.Active ("DummyPlot1"));
		Assert.False (game.Active ("Plot3") || game.Active ("DummyPlot3"));
		Assert.True (game.Active ("FieldCrop3"));
		string holder = game.Do ("show PlotHolder3");
		Assert.Contains ("child Corn active=True", holder);
		// The stage child follows the saved level: P3_Level=2 activates Stage2.
		Assert.Contains ("child Stage2 active=True", holder);
		// Corn=1 marks Corn as bought, so its lock hides while Cotton's stays.
		Assert.True (game.Active ("LockCotton"));
		Assert.False (game.Active ("LockCorn"));
		// With no Start pref the guide shows; the next test finds that planting writes Start=1 and
		// hides it.
		Assert.Contains ("component Animator state=\"\" enabled=True", game.Do ("show StartGuide"));
		Assert.True (game.Active ("StartGuide"));
		Assert.Equal (1, game.Count ("Music(Clone)"));
	}

	[Fact]
	public void DraggingSeedsPlantsEmptyPlotsOnly ()
	{
		using Game game = new Game ();
		game.Do ("send Canvas Play", "drag Seed_wheat Plot1", "drag Seed_Rice Plot2");
		string prefs = game.Do ("prefs");
		// Carriage returns are stripped so the two adjacent pref lines match whatever line ending
		// the output uses.
		Assert.Contains ("pref P1_Crop=wheat\npref P1_Level=1", prefs.Replace ("\r", ""));
		Assert.Contains ("pref P2_Crop=Rice\npref P2_Level=1", prefs.Replace ("\r", ""));
		Assert.Contains ("pref Start=1", prefs);
		Assert.False (game.Active ("StartGuide"));
		Assert.False (game.Active ("Plot2") || game.Active ("DummyPlot2"));
		Assert.True (game.Active ("FieldCrop2"));
		string holder = game.Do ("show PlotHolder2");
		Assert.Contains ("child Rice active=True", holder);
		Assert.Contains ("child Stage1 active=True", holder);

		// Plot1 already holds wheat and Coins is not a plot, so neither drop adds a Rice clone and
		// the count stays at the one in Plot2.
		game.Do ("drag Seed_Rice Plot1", "drag Seed_Rice Coins");
		Assert.Equal (1, game.Count ("Rice(Clone)"));
		Assert.Contains ("pref P1_Crop=wheat", game.Do ("prefs"));
		Assert.Contains ("blocked Seed_Corn by LockCorn", game.Do ("drag Seed_Corn Plot3"));
	}

	[Fact]
	public void SlotTakesASeedOnlyAtStageZero ()
	{
		using Game game = new Game ();
		game.Do ("send Canvas Play", "wait 0.02");
		// The level is raised after Play has settled; a slot above stage zero refuses the seed and
		// no crop is saved.
		Preferences.Instance.P4_Level = 2;
		game.Do ("drag Seed_wheat Plot4");
		Assert.Null (Preferences.Instance.P4_Crop);
		Assert.Equal (0, game.Count ("wheat(Clone)"));
	}

	[Fact]
	public void BuyingACropNeedsEnoughCoinsAndUnlocksIt ()
	{
		using Game game = new Game ("Score1=499");
		game.Do ("send Canvas Play", "send LevelManager UnLock_Crop2");
		Assert.True (game.Active ("NotEnough"));
		Assert.False (game.Active ("BuyConfirm"));
		foreach (string label in new[] { "CropName", "CropName2" }) {
			Assert.Contains ("text=\"CORN\"", game.Do ("show " + label));
		}
		foreach (string label in new[] { "CropPrice", "CropPrice2" }) {
			Assert.Contains ("text=\"500\"", game.Do ("show " + label));
		}
		game.Do ("send BuyPopup Cancel_NotEnought");
		Assert.False (game.Active ("BuyPopup") || game.Active ("NotEnough"));

		Preferences.Instance.Score1 = 600;
		game.Do ("send LevelManager UnLock_Crop2");
		Assert.True (game.Active ("BuyConfirm"));
		game.Do ("send BuyPopup confirmation_Buy");
		Assert.Equal (1, Preferences.Instance.Corn);
		// Confirming spends the price: 600 - 500 leaves 100, shown on the coin label.
		Assert.Equal (100, Preferences.Instance.Score1);
		Assert.Contains ("text=\"100\"", game.Do ("show Coins"));
		Assert.False (game.Active ("LockCorn") || game.Active ("BuyPopup"));
		game.Do ("drag Seed_Corn Plot1");
		Assert.Equal ("Corn", Preferences.Instance.P1_Crop);
		Assert.Contains ("log In App", game.Do ("send BuyPopup More_Money"));
	}

	[Fact]
	public void EachCropsPriceIsEnoughWhenEqual ()
	{
		using Game game = new Game ();
		game.Do ("send Canvas Play");
		// Prices are indexed by crop number minus one, so UnLock_Crop2 checks 500; each crop opens
		// the confirm popup at exactly its price and the not-enough popup one coin below.
		int[] prices = { 250, 500, 3000, 5000 };
		for (int crop = 1; crop <= 4; crop++) {
			Preferences.Instance.Score1 = prices [crop - 1];
			game.Do ("send LevelManager UnLock_Crop" + crop);
			Assert.True (game.Active ("BuyConfirm"));
			game.Do ("send BuyPopup Cancel_Buy");
			Preferences.Instance.Score1 = prices [crop - 1] - 1;
			game.Do ("send LevelManager UnLock_Crop" + crop);
			Assert.True (game.Active ("NotEnough"));
			game.Do ("send BuyPopup Cancel_NotEnought");
		}
		game.Do ("send LevelManager UnLock_Crop1", "send BuyPopup Cancel_Deal");
		Assert.False (game.Active ("BuyPopup"));
	}

	[Fact]
	public void HoldingAPlotOneSecondOffersToClearIt ()
	{
		using Game game = new Game ("P1_Level=3", "P1_Crop=wheat", "P1_Lock=1", "P1_Time=" + Ago (10), "P3_Level=1", "P3_Crop=Rice");
		// A half-second hold is under the one-second threshold, so releasing leaves the popup
		// closed.
		game.Do ("send Canvas Play", "send LevelManager OnPointer_Down 1", "wait 0.5", "send LevelManager OnPointer_Up", "wait 1");
		Assert.False (game.Active ("RemovePopup"));
		game.Do ("send LevelManager Remove 3", "send LevelManager Cancel");
		Assert.False (game.Active ("RemovePopup"));
		// Holding 1.5 seconds passes the threshold and opens the popup on release.
		game.Do ("send LevelManager OnPointer_Down 1", "wait 1.5", "send LevelManager OnPointer_Up");
		Assert.True (game.Active ("RemovePopup"));
		// Confirm resets all four plot-1 prefs and loads Level_Selection.
		Assert.Contains ("scene Level_Selection", game.Do ("send LevelManager Confirm"));
		Assert.Equal (0, Preferences.Instance.P1_Level);
		Assert.Equal (0, Preferences.Instance.P1_Lock);
		Assert.Null (Preferences.Instance.P1_Crop);
		Assert.Null (Preferences.Instance.P1_Time);
		Assert.True (game.Active ("Plot1"));
		game.Do ("send LevelManager Remove 3", "send LevelManager Confirm");
		Assert.Null (Preferences.Instance.P3_Crop);
	}

	[Fact]
	public void APlotOpensFiveMinutesAfterItsLastStep ()
	{
		using Game game = new Game ("P1_Level=3", "P1_Crop=wheat", "P1_Time=" + Ago (150), "P2_Level=3", "P2_Crop=Rice", "P2_Time=" + Ago (360));
		game.Do ("send Canvas Play");
		string holder = game.Do ("show PlotHolder1/Stage3");
		Assert.Contains ("active=True", holder);
		Assert.Contains ("fillAmount=0.5", holder);
		// Clicking a plot still growing loads no scene.
		Assert.DoesNotContain ("scene", game.Do ("send PlotHolder1 OnClick", "wait 0.2"));
		Assert.Equal (0, Preferences.Instance.P1_Lock);
		Assert.Equal (1, Preferences.Instance.P2_Lock);
		// Opening a ready plot saves its number and passes through LoadingScene into GamePlay.
		string opened = game.Do ("send PlotHolder2 OnClick", "wait 0.2");
		Assert.Equal (2, Preferences.Instance.PlotNumber);
		Assert.Contains ("scene LoadingScene", opened);
		Assert.Contains ("scene GamePlay", opened);
	}

	[Fact]
	public void CropPanelGrowsOpenAndBackLoadsTheMenu ()
	{
		using Game game = new Game ();
		game.Do ("send Canvas Play", "send LevelManager btnCropSelection CropPanel");
		// The panel starts at 0.05 scale and reaches full scale after one second.
		Assert.Contains ("scale=(0.05, 0.05, 0.05)", game.Do ("show CropPanel"));
		Assert.Contains ("active=True tag=Untagged layer=0 position=(0.00, 0.00, 0.00) rotation=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00)", game.Do ("wait 1", "show CropPanel"));
		game.Do ("send LevelManager backCropSelection");
		Assert.False (game.Active ("CropPanel"));
		Assert.Contains ("scene MainMenu", game.Do ("send LevelManager Load_Menu"));
	}
}
