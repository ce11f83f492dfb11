/*
 * Builds the four scenes in code: Register pairs each scene name with its builder, and each
 * builder creates that scene's objects, tags and components and fills the script fields they point
 * at. Small helpers keep this short: Obj makes one object under an optional parent, Many makes a
 * numbered set, Add makes an object carrying one component, and Prefab or MusicPrefab hand a built
 * object to Runtime.MakePrefab. Later steps can look up earlier objects by name through Host.Find,
 * so the order of creation matters there.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as Unity would load it: the objects, names, tags, components and
/// wired fields that the scripts read.
/// </summary>
public static class Scenes
{
	// The crop order of Field_Manager, Plant_Manager and TriggerWithFieldObjects.
	static readonly string[] crops = { "wheat", "Rice", "Cotton", "Corn", "SugarCane", "SunFlower" };

	public static void Register ()
	{
		Runtime.AddScene ("MainMenu", MainMenu);
		Runtime.AddScene ("Level_Selection", LevelSelection);
		Runtime.AddScene ("LoadingScene", Loading);
		Runtime.AddScene ("GamePlay", GamePlay);
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = null, Vector3? at = null)
	{
		GameObject go = new GameObject (name);
		if (parent) {
			go.transform.SetParent (parent.transform);
		}
		if (tag != null) {
			go.tag = tag;
		}
		if (at.HasValue) {
			go.transform.position = at.Value;
		}
		go.SetActive (active);
		return go;
	}

	static GameObject[] Many (string name, int count, GameObject parent = null, bool active = false, Func<int, Vector3> at = null)
	{
		// Names and the position callback are numbered from 1, so Many ("Plot", 6) makes Plot1 to
		// Plot6; unlike Obj, these objects are inactive unless active is passed as true.
		return Enumerable.Range (1, count).Select (i => Obj (name + i, parent, active, null, at?.Invoke (i))).ToArray ();
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static GameObject Prefab (string name, string tag = null)
	{
		return Runtime.MakePrefab (Obj (name, null, true, tag));
	}

	static GameObject MusicPrefab ()
	{
		GameObject music = Obj ("Music", null, true, "Audio");
		music.AddComponent<Music> ();
		return Runtime.MakePrefab (music);
	}

	static void MainMenu ()
	{
		CanvasMenu menu = Add<CanvasMenu> ("Canvas");
		GameObject canvas = menu.gameObject;
		menu.mainMenu = Obj ("MainMenuPanel", canvas);
		menu.help = Obj ("Help", canvas);
		menu.exitDial = Obj ("ExitDialog", canvas);
		menu.rateUsDial = Obj ("RateUsDialog", canvas);
		menu.pleaseWait = Obj ("PleaseWait", canvas);
		menu.crossPromoLevel = Add<Animator> ("CrossPromo", canvas);
		menu.sound = MusicPrefab ();
		MainMenu animator = Add<MainMenu> ("MenuAnimator");
		animator.allAnim = animator.gameObject.AddComponent<Animator> ();
	}

	static void LevelSelection ()
	{
		Level_Manager manager = Add<Level_Manager> ("LevelManager");
		manager.gameObject.AddComponent<LevelSelection> ();
		manager.text = Add<Text> ("Coins");
		GameObject plots = Obj ("Plots");
		// The plots are active and sit at x 100 to 600, one every 100 units.
		manager.plots = Many ("Plot", 6, plots, true, i => new Vector3 (i * 100, 0, 0));
		foreach (GameObject plot in manager.plots) {
			plot.AddComponent<Slot> ();
		}
		manager.dummy_Plots = Many ("DummyPlot", 6);
		manager.field_Crops = Many ("FieldCrop", 6);
		manager.plot_Holder = Many ("PlotHolder", 6);
		for (int i = 0; i < 6; i++) {
			GameObject holder = manager.plot_Holder [i];
			holder.tag = "Plot_Manager";
			Crop_Manager crop = holder.AddComponent<Crop_Manager> ();
			LevelPlot_Manager plot = holder.AddComponent<LevelPlot_Manager> ();
			crop.plot = (PlotNumber)i;
			plot.plot = (Plot)i;
			// Each holder's crop children follow their own order, not the crops array: SugarCane
			// is third here but fifth in crops, so an index means a different crop in the two
			// lists.
			plot.crops = new[] { "wheat", "Rice", "SugarCane", "SunFlower", "Corn", "Cotton" }.Select (n => Obj (n, holder, false)).ToArray ();
			crop.crop = Many ("Stage", 4, holder);
			crop.Image = crop.crop.Select (s => s.AddComponent<Image> ()).ToArray ();
		}
		foreach (string name in crops) {
			DragHandler seed = Add<DragHandler> ("Seed_" + name);
			// Seeds lie in a row at y -200, with x taken from the crop's index in crops:
			// Seed_wheat at 0, Seed_Rice at 100 and so on to Seed_SunFlower at 500.
			seed.transform.position = new Vector3 (Array.IndexOf (crops, name) * 100, -200, 0);
			seed.crop = Prefab (name, name);
			seed.parent = plots.transform;
			seed.level_Manager = manager;
		}
		// This must come after the seed loop, since Host.Find looks up each seed by name; each
		// lock is an active child of its seed, and wheat and Rice get none.
		manager.lockedButtons = new[] { "Cotton", "Corn", "SugarCane", "SunFlower" }.Select (n => Obj ("Lock" + n, Host.Find ("Seed_" + n))).ToArray ();
		// The popup and its confirm and not-enough panels start inactive; its text children are
		// active themselves but inactive in the hierarchy while the popup is.
		Buy_Crop buy = Add<Buy_Crop> ("BuyPopup", null, false);
		GameObject popup = buy.gameObject;
		buy.manager = manager;
		buy.confirm = Obj ("BuyConfirm", popup, false);
		buy.not_Enough = Obj ("NotEnough", popup, false);
		buy.crop = Add<Text> ("CropName", popup);
		buy.crop_Price = Add<Text> ("CropPrice", popup);
		buy.crop2 = Add<Text> ("CropName2", popup);
		buy.crop_Price2 = Add<Text> ("CropPrice2", popup);
		manager.Notification = popup;
		manager.startGuide = Obj ("StartGuide", null, false);
		manager.startGuide.AddComponent<Animator> ().enabled = false;
		manager.notification = Obj ("RemovePopup", null, false);
		Obj ("CropPanel", null, false);
		manager.sound = MusicPrefab ();
	}

	static void Loading ()
	{
		LoadingScene loader = Add<LoadingScene> ("Loader");
		loader.load = Add<Image> ("LoadBar", loader.gameObject);
		loader.load.fillAmount = 0;
	}

	static void GamePlay ()
	{
		GameManager manager = Add<GameManager> ("GameManager");
		GameObject gm = manager.gameObject;
		manager.pnStory = Obj ("StoryPanel", gm, false);
		manager.txtStory = Add<Text> ("StoryText", gm);
		manager.third_Tutorial = Obj ("ThirdTutorial", gm, false);
		manager.arrow = Many ("Arrow", 6, gm);
		manager.tutorial = Many ("Tutorial", 2, gm);
		manager.backGround = Obj ("Background", gm);
		manager.pause_Button = Obj ("PauseButton", gm, false);
		manager.txtTimer = Add<Text> ("Timer", gm);
		manager.pnLevelComplete = Obj ("LevelComplete", gm, false);
		manager.pnGameOver = Obj ("GameOver", gm, false);
		manager.pnPaused = Obj ("Paused", gm, false);
		manager.nextButton = Obj ("NextButton", gm);
		manager.pnPleaseWait = Obj ("PleaseWait", gm);

		GameObject[] fields = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Fields stand 200 units apart on x, from 0 to 1000.
			Vector3 origin = new Vector3 (i * 200, 0, 0);
			Field_Manager field = Add<Field_Manager> ("Field" + (i + 1));
			field.transform.position = origin;
			field.field = (Field)i;
			field.levels = Many ("Ground", 4, field.gameObject);
			// Ground1 gets 17 by 18 tiles tagged plower; Ground2 to Ground4 get 34 by 36 tiles
			// tagged seeds, watering and wheat. The grounds themselves come inactive from Many,
			// while their tiles are active.
			Tiles (field.levels [0], "plower", 17, 18, origin);
			Tiles (field.levels [1], "seeds", 34, 36, origin);
			Tiles (field.levels [2], "watering", 34, 36, origin);
			Tiles (field.levels [3], "wheat", 34, 36, origin);
			field.seeding = crops.Select (n => Obj (n, field.gameObject, false)).ToArray ();
			fields [i] = field.gameObject;
		}
		for (int i = 0; i < 6; i++) {
			Field_Manager2 field = Add<Field_Manager2> ("FieldD" + (i + 1));
			field.field = (FieldD)i;
			field.levels = Many ("Ground", 4, field.gameObject);
		}
		for (int i = 0; i < 6; i++) {
			Plant_Manager plant = Add<Plant_Manager> ("Plant" + (i + 1));
			plant.plant = (Plant)i;
			plant.levels = crops.Select (n => Obj (n, plant.gameObject, false)).ToArray ();
		}
		for (int i = 0; i < 6; i++) {
			Plant_Manager2 plant = Add<Plant_Manager2> ("PlantD" + (i + 1));
			plant.plant = (PlantD)i;
			plant.levels = crops.Select (n => Obj (n, plant.gameObject, false)).ToArray ();
		}
		Tools_Monitor tools = Add<Tools_Monitor> ("Tools");
		tools.tools = new[] { "Plow", "Seeder", "Sprayer" }.Select (n => Obj (n, tools.gameObject, false)).ToArray ();

		Vehicle_Manager vehicles = Add<Vehicle_Manager> ("VehicleManager");
		GameObject vm = vehicles.gameObject;
		vehicles.tractor = Obj ("Tractor", vm, false);
		vehicles.harvestor = Obj ("Harvester", vm, false);
		vehicles.camera = Add<RCCCarCamera> ("MainCamera", vm).gameObject;
		vehicles.activator1 = Obj ("Activator1", vm, false);
		vehicles.activator2 = Obj ("Activator2", vm, false);
		// Position1 to Position3 stand at (30, 0, 10), (60, 0, 20) and (90, 0, 30), all active.
		vehicles.vehicle_Positions = Many ("Position", 3, vm, true, i => new Vector3 (i * 30, 0, i * 10)).Select (p => p.transform).ToArray ();

		LookAtTarget look = Add<LookAtTarget> ("FieldCamera");
		look.transform.position = new Vector3 (500, 80, -300);
		look.target_Fields = fields;
		Add<MissionAI> ("MissionAI");
		AttachedDttached check = Add<AttachedDttached> ("LevelCheck");
		check.fieldComplete = Obj ("FieldComplete", check.gameObject, false);

		GameObject trigger = Obj ("FieldTrigger");
		trigger.AddComponent<BoxCollider> ();
		TriggerWithFieldObjects work = trigger.AddComponent<TriggerWithFieldObjects> ();
		work.levelChkd = check.gameObject;
		work.particles = Obj ("WaterTank", trigger, true, "WaterTank");
		work.plowObject = Prefab ("PlowedSoil");
		// Seed prefabs follow the crops order, RiceSeed second and so on, and carry no tag.
		work.seedObject = crops.Select (n => Prefab (n + "Seed")).ToArray ();
		work.materialnew = new Material { name = "Watered" };
		work.spray_Material = new Material { name = "Sprayed" };
		trigger.AddComponent<Tutorial_Check> ().tutorial3 = Obj ("Tutorial3", null, false);

		two logger = Add<two> ("Logger");
		logger.gameObject.AddComponent<BoxCollider> ();

		WayPoint walker = Add<WayPoint> ("Walker");
		walker.gameObject.AddComponent<CharacterController> ();
		walker.transform.position = new Vector3 (0, 0, -100);
		walker.pauseDuration = 1f;
		// The lambda places WalkPoint1 at (0, 0, -90), WalkPoint2 at (10, 0, -80) and WalkPoint3
		// at (0, 0, -80); the walker starts at (0, 0, -100).
		walker.waypoint = Many ("WalkPoint", 3, null, true, i => new Vector3 (i == 2 ? 10 : 0, 0, i == 1 ? -90 : -80)).Select (p => p.transform).ToArray ();

		GameObject combiner = Obj ("Combiner", null, true, null, new Vector3 (20, 0, -50));
		combiner.transform.rotation = Quaternion.Euler (0, 90, 0);
		combiner.AddComponent<MeshCombiner> ();
		Material stone = new Material { name = "Stone" };
		// The combiner stands at (20, 0, -50) turned 90 degrees about y; Cube1 is placed at z -48
		// and Cube2 at z -52, each with its own new mesh but both sharing the one Stone material.
		foreach (GameObject cube in Many ("Cube", 2, combiner, true, i => new Vector3 (20, 0, i == 1 ? -48 : -52))) {
			cube.AddComponent<MeshFilter> ().sharedMesh = Cube ();
			cube.AddComponent<MeshRenderer> ().material = stone;
		}
	}

	static void Tiles (GameObject ground, string tag, int columns, int rows, Vector3 origin)
	{
		for (int i = 0; i < columns * rows; i++) {
			// Tiles fill row by row, columns along x and rows along z, 2 units apart: in a
			// 17-column grid the eighteenth tile (i 17) starts the second row at origin plus (0,
			// 0, 2).
			GameObject tile = Obj ("Tile" + (i + 1), ground, true, tag, origin + new Vector3 (i % columns * 2, 0, i / columns * 2));
			tile.AddComponent<BoxCollider> ();
			if (tag == "watering") {
				tile.AddComponent<MeshRenderer> ();
			}
		}
	}

	static Mesh Cube ()
	{
		Mesh mesh = new Mesh ();
		// Bits 0, 1 and 2 of the corner index choose x, y and z as -0.5 or 0.5, so corner 5
		// (binary 101) is (0.5, -0.5, 0.5).
		mesh.vertices = Enumerable.Range (0, 8).Select (i => new Vector3 ((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f)).ToArray ();
		mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
		return mesh;
	}
}
