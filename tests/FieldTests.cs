/*
 * Plays fields through the host's text commands and checks printed output, active objects, clone
 * counts and saved Preferences. Each test starts a game from preference lines, then sends
 * messages, trigger hits, drags, touches and waits. A plot's stages run plow at 1, seed at 2,
 * water at 3 and harvest at 4. Each finished step raises the plot's level, and a harvest sets it
 * back to 0 and pays the crop into the score.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests
{
	/// <summary>
	/// This is the time six minutes before the run, as DateTime.ToBinary text. Tests store it as
	/// the plot's time before watering or harvest, over the time that seeding saves.
	/// </summary>
	static readonly string Old = DateTime.Now.AddMinutes (-6).ToBinary ().ToString ();

	[Fact]
	public void FieldStartsWithTheStageStoryGroundCropsAndVehicle ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat", "P2_Level=3", "P2_Crop=Corn", "P2_Lock=1", "Level=4", "Tutorial=1");
		Assert.Contains ("spinner off", game.Output);
		Assert.Contains ("log sdk screen Level : 4", game.Output);
		Assert.True (game.Active ("StoryPanel") && game.Active ("Arrow1") && game.Active ("NextButton"));
		Assert.False (game.Active ("Arrow2"));
		Assert.Contains ("text=\"WELCOME TO SEASON", game.Do ("show StoryText"));
		Assert.Contains ("text=\"300\"", game.Do ("show Timer"));
		game.Do ("wait 0.5");
		Assert.False (game.Active ("Background"));
		// Field 1 at stage 1 shows its first ground on layer 11 down to its tiles. Field 2, saved
		// at stage 3, shows its third ground and its Corn plant.
		Assert.Contains ("active=True tag=Untagged layer=11", game.Do ("show Field1/Ground1"));
		Assert.Contains ("layer=11", game.Do ("show Field1/Ground1/Tile1"));
		Assert.True (game.Active ("Field1/wheat") && game.Active ("FieldD2/Ground3"));
		Assert.False (game.Active ("FieldD1/Ground1"));
		Assert.Contains ("active=True tag=Untagged layer=11", game.Do ("show Plant1/wheat"));
		Assert.Contains ("active=True tag=Untagged layer=0", game.Do ("show Plant2/Corn"));
		Assert.True (game.Active ("PlantD2/Corn"));
		Assert.Contains ("rotation=(7.81, 300.96, 0.00)", game.Do ("show FieldCamera"));
		Assert.True (game.Active ("Plow") && game.Active ("Activator1"));
		Assert.Contains ("position=(30.00, 0.00, 10.00) rotation=(0.00, 0.00, 0.00)", game.Do ("show Tractor"));
	}

	[Fact]
	public void EachStageBringsItsToolAndVehicle ()
	{
		using (Game seeding = Game.Field (1, "P1_Level=2", "P1_Crop=wheat", "Tutorial=1")) {
			Assert.True (seeding.Active ("Seeder"));
			// At stage 2 the tractor stands at (60, 0, 20) turned 90 degrees; at stage 1 it stood
			// at (30, 0, 10) facing 0.
			Assert.Contains ("active=True tag=Untagged layer=0 position=(60.00, 0.00, 20.00) rotation=(0.00, 90.00, 0.00)", seeding.Do ("show Tractor"));
		}
		using Game harvest = Game.Field (3, "P3_Level=4", "P3_Crop=wheat", "P3_Lock=1", "Tutorial=1");
		Assert.True (harvest.Active ("Harvester") && harvest.Active ("Activator2"));
		Assert.False (harvest.Active ("Tractor") || harvest.Active ("Plow") || harvest.Active ("Sprayer"));
		Assert.Contains ("level=2", harvest.Do ("show MainCamera"));
		Assert.Contains ("text=\"WOW NOW ITS TIME TO HARVEST", harvest.Do ("show StoryText"));
	}

	[Fact]
	public void StoryClosesAndTheCountdownEndsTheGame ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat", "Tutorial=1");
		game.Do ("send GameManager CloseStory", "wait 1");
		Assert.False (game.Active ("StoryPanel") || game.Active ("ThirdTutorial") || game.Active ("Tutorial1"));
		Assert.True (game.Active ("PauseButton"));
		// The countdown starts at 300 once the story closes and loses one a second.
		Assert.Contains ("text=\"299\"", game.Do ("show Timer"));
		// 299 more seconds run the countdown out, giving the ad log and GameOver, and two seconds
		// later the plot screen loads.
		Assert.Contains ("log sdk ad 1", game.Do ("wait 299"));
		Assert.True (game.Active ("GameOver"));
		Assert.Contains ("scene Level_Selection", game.Do ("wait 2"));
		// This time plowing finishes 298.5 seconds after the story closes. The further 1.7 seconds
		// take the clock to 300.2, yet FieldComplete must show without GameOver.
		game.Do ("send PlotHolder1 OnClick", "wait 0.2", "send GameManager CloseStory", "wait 298.5", "hit FieldTrigger plower", "wait 1.7");
		Assert.True (game.Active ("FieldComplete"));
		Assert.False (game.Active ("GameOver"));
	}

	[Fact]
	public void TutorialShowsOnTheFirstFieldOnly ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat");
		game.Do ("send GameManager CloseStory");
		// Without Tutorial=1 the first field's tutorial opens when the story closes, and each
		// panel leaves two seconds after its touch or trigger hit. A retry does not bring it back.
		Assert.True (game.Active ("ThirdTutorial") && game.Active ("Tutorial1"));
		game.Do ("touch", "touch", "wait 2");
		Assert.False (game.Active ("Tutorial1"));
		Assert.True (game.Active ("Tutorial2"));
		game.Do ("touch", "wait 2");
		Assert.False (game.Active ("Tutorial2"));
		game.Do ("hit FieldTrigger plower 1");
		Assert.True (game.Active ("Tutorial3"));
		game.Do ("wait 2");
		Assert.False (game.Active ("Tutorial3"));
		game.Do ("send GameManager Retry", "wait 0.2", "send GameManager CloseStory");
		Assert.False (game.Active ("ThirdTutorial") || game.Active ("Tutorial1"));
	}

	[Fact]
	public void PauseHoldsTheCountdownAndTheButtonsLeave ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat", "Tutorial=1", "Level=15");
		// Pausing freezes the countdown: three paused seconds leave 300, and one resumed second
		// gives 299.
		game.Do ("send GameManager CloseStory", "send GameManager Paused", "wait 3");
		Assert.True (game.Active ("Paused"));
		Assert.Contains ("text=\"300\"", game.Do ("show Timer"));
		game.Do ("send GameManager Resume", "wait 1");
		Assert.False (game.Active ("Paused"));
		Assert.Contains ("text=\"299\"", game.Do ("show Timer"));
		Assert.Contains ("url " + ZalrefenSdk.Instance.moreFunUrl, game.Do ("send GameManager MoreFun"));
		Assert.Contains ("scene LoadingScene", game.Do ("send GameManager Retry"));
		Assert.Contains ("scene GamePlay", game.Do ("wait 0.2"));
		game.Do ("send GameManager NextLevel", "wait 0.2");
		Assert.False (game.Active ("NextButton"));
		game.Do ("send GameManager NextLevel", "wait 0.2");
		Assert.Equal (16, Preferences.Instance.Level);
		Assert.Contains ("scene MainMenu", game.Do ("send GameManager MainMenu"));
	}

	[Fact]
	public void ASeedPlantedOnThePlotScreenGoesThroughEveryStepAndPays ()
	{
		using Game game = new Game ("Score1=5", "Tutorial=1");
		game.Do ("send Canvas Play", "drag Seed_wheat Plot1", "send PlotHolder1 OnClick", "wait 0.2");
		// 305 plow hits leave remainPlow=1 and the collider on. The next hit ends plowing with 305
		// + 1 = 306 soil clones and the collider off.
		string plowed = game.Do ("hit FieldTrigger plower 305", "show FieldTrigger");
		Assert.Contains ("component BoxCollider enabled=True", plowed);
		Assert.Contains ("remainPlow=1 ", plowed);
		game.Do ("hit FieldTrigger plower");
		Assert.Equal (306, game.Count ("PlowedSoil(Clone)"));
		Assert.Contains ("component BoxCollider enabled=False", game.Do ("show FieldTrigger"));
		// FieldComplete and the ad log come after a second, and the plot screen a second later.
		// The plot is then at stage 2, locked, with no time stored.
		Assert.True (game.Do ("wait 1", "show FieldComplete").Contains ("log sdk ad 1") && game.Active ("FieldComplete"));
		Assert.Contains ("scene Level_Selection", game.Do ("wait 1"));
		Assert.Equal (2, Preferences.Instance.P1_Level);
		Assert.Equal (1, Preferences.Instance.P1_Lock);
		Assert.Null (Preferences.Instance.P1_Time);

		game.Do ("send PlotHolder1 OnClick", "wait 0.2", "hit FieldTrigger seeds");
		// Seeding ends at 1214 seed clones; 2.1 seconds later the plot is at stage 3, unlocked,
		// with a time stored.
		Assert.Equal (1214, game.Count ("wheatSeed(Clone)"));
		game.Do ("wait 2.1");
		Assert.Equal (3, Preferences.Instance.P1_Level);
		Assert.Equal (0, Preferences.Instance.P1_Lock);
		Assert.NotNull (Preferences.Instance.P1_Time);

		Preferences.Instance.P1_Time = Old;
		game.Do ("send LevelManager Load_Menu", "send Canvas Play", "wait 0.02", "send PlotHolder1 OnClick", "wait 0.2", "hit FieldTrigger watering");
		Assert.Contains ("component BoxCollider enabled=False\ncomponent MeshRenderer material=Watered", game.Do ("show Field1/Ground3/Tile1").Replace ("\r", ""));
		game.Do ("wait 2.1");
		Assert.Equal (4, Preferences.Instance.P1_Level);

		Preferences.Instance.P1_Time = Old;
		game.Do ("send LevelManager Load_Menu", "send Canvas Play", "wait 0.02", "send PlotHolder1 OnClick", "wait 0.2", "hit FieldTrigger wheat 10");
		// Ten wheat hits leave remainWheat=1224, so harvest needs 1234. After Attach_Detach one
		// more hit ends it: the level returns to 0 and wheat adds 300 to 5, giving 305.
		Assert.Contains ("remainWheat=1224 ", game.Do ("show FieldTrigger"));
		game.Do ("send LevelCheck Attach_Detach", "hit FieldTrigger wheat", "wait 2.1");
		Assert.Equal (0, Preferences.Instance.P1_Level);
		Assert.Equal (305, Preferences.Instance.Score1);
	}

	[Fact]
	public void AStepEndsOnceAtItsCount ()
	{
		using Game game = Game.Field (2, "P2_Level=2", "P2_Crop=Corn", "Tutorial=1");
		// 1213 seed hits leave the step open. One more reaches 1214 and ends it, and a further hit
		// adds nothing, so the level rises only once, to 3.
		game.Do ("hit FieldTrigger seeds 1213");
		Assert.Contains ("component BoxCollider enabled=True", game.Do ("show FieldTrigger"));
		game.Do ("hit FieldTrigger seeds 1", "hit FieldTrigger seeds");
		Assert.Equal (1214, game.Count ("CornSeed(Clone)"));
		game.Do ("wait 2.1");
		Assert.Equal (3, Preferences.Instance.P2_Level);
	}

	[Fact]
	public void RiceIsSprayedAndPaysItsPrice ()
	{
		using (Game watering = Game.Field (1, "P1_Level=3", "P1_Crop=Rice", "P1_Time=" + Old, "Tutorial=1")) {
			// Watering rice sprays it instead: the tile gets the Sprayed material and a scale of
			// (100, 60, 100).
			string tile = watering.Do ("hit FieldTrigger watering 1", "wait 2", "show Field1/Ground3/Tile1");
			Assert.Contains ("scale=(100.00, 60.00, 100.00)", tile);
			Assert.Contains ("material=Sprayed", tile);
		}
		using Game harvest = Game.Field (1, "P1_Level=4", "P1_Crop=Rice", "P1_Time=" + Old, "Score1=1", "Tutorial=1");
		// Rice pays 600, so a score of 1 becomes 601.
		harvest.Do ("send LevelCheck Attach_Detach", "hit FieldTrigger wheat", "wait 2.1");
		Assert.Equal (601, Preferences.Instance.Score1);
	}

	[Fact]
	public void WaterTankParticlesToggle ()
	{
		using Game game = Game.Field (1, "P1_Level=3", "P1_Crop=wheat", "P1_Time=" + Old, "Tutorial=1");
		// The same message turns the WaterTank off and then back on.
		game.Do ("send FieldTrigger setParticlesOff");
		Assert.False (game.Active ("WaterTank"));
		game.Do ("send FieldTrigger setParticlesOff");
		Assert.True (game.Active ("WaterTank"));
	}

	[Fact]
	public void WalkerPatrolsTheWaypointsAndLoops ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat", "Tutorial=1");
		Transform walker = Host.Find ("Walker").transform;
		Transform[] points = walker.GetComponent<WayPoint> ().waypoint;
		// By total time: at 3.5 and 4.3 seconds the walker is still within 0.5 of waypoint 0, at
		// 9.3 it has reached waypoint 1, and at 17.3 it is more than 2 units from waypoint 2.
		game.Do ("wait 3.5");
		Assert.True ((walker.position - points [0].position).magnitude < 0.5f);
		game.Do ("wait 0.8");
		Assert.True ((walker.position - points [0].position).magnitude < 0.5f);
		game.Do ("wait 5");
		Assert.True ((walker.position - points [1].position).magnitude < 0.5f);
		game.Do ("wait 8");
		Assert.True ((walker.position - points [2].position).magnitude > 2f);
		string gizmos = game.Do ("send Walker OnDrawGizmos");
		Assert.Contains ("gizmo line " + points [0].position + " " + points [1].position + " " + Color.green, gizmos);
		Assert.Contains ("gizmo line " + points [1].position + " " + points [2].position + " " + Color.green, gizmos);
	}

	[Fact]
	public void CombinerJoinsItsCubesWhereTheyStood ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat", "Tutorial=1");
		GameObject combiner = Host.Find ("Combiner");
		// These are the world positions of each child mesh's vertices, taken through that child's
		// own matrix. Compared as text with the combined mesh through the combiner's matrix, they
		// show each cube stays where it stood.
		Vector3[] before = combiner.GetComponentsInChildren<MeshFilter> ().SelectMany (f => f.sharedMesh.vertices.Select (v => f.transform.localToWorldMatrix.MultiplyPoint3x4 (v))).ToArray ();
		Assert.Contains ("log CombinerCombining Meshes3", game.Do ("send Combiner CombineMeshes"));
		Vector3[] after = combiner.GetComponent<MeshFilter> ().sharedMesh.vertices.Select (v => combiner.transform.localToWorldMatrix.MultiplyPoint3x4 (v)).ToArray ();
		Assert.Equal (before.Select (v => v.ToString ()), after.Select (v => v.ToString ()));
		Assert.Equal (0, combiner.transform.childCount);
		Assert.Null (combiner.GetComponent<MeshCombiner> ());
		Assert.Equal ("Stone", combiner.GetComponent<MeshRenderer> ().sharedMaterial.name);
	}

	[Fact]
	public void LoggerLogsTheTilesThatEnter ()
	{
		using Game game = Game.Field (1, "P1_Level=1", "P1_Crop=wheat", "Tutorial=1");
		// Two plower hits log the tiles' names in order; carriage returns are stripped so either
		// line ending passes.
		Assert.Contains ("log Tile1\nlog Tile2\n", game.Do ("hit Logger plower 2").Replace ("\r", ""));
	}
}
