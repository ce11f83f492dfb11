/*
 * Lets the player drag a crop handle onto a plot. Starting a drag marks the game as started, hides
 * the start guide and spawns a copy of the crop prefab, which is exposed through the static
 * itemBeingDraged. During the drag the handle follows the mouse. On release, the copy is kept only
 * if it ended under `parent`. In that case the plot it sits on stores the crop's tag and level 1
 * in Preferences, and the level, plot and crop managers refresh.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//handles the drag by mouse , animations , stuff and local references
public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	//mousedrag
	public static GameObject itemBeingDraged;

	//on begin drag
	public GameObject crop;

	//On end drag
	private GameObject newObject;

	//references
	private Vector3 startPosition;
	private Transform startParent;
	public Transform parent;

	//Level manager
	public Level_Manager level_Manager;

	//Plot_Manager
	[HideInInspector]
	public LevelPlot_Manager pManager;
	[HideInInspector]
	public Crop_Manager cManager;
	private GameObject plot_Holder;

	private int start_Game;
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
		startParent = transform.parent;

		start_Game = Preferences.Instance.Start;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (start_Game != 1) {
			// Once Start is 1, Level_Manager keeps the start guide hidden on later loads.
			Preferences.Instance.Start = 1;
		}

		level_Manager.setFalse ();

		newObject = Instantiate(crop, transform.position, Quaternion.identity);

		itemBeingDraged = newObject;
		startPosition = transform.position;
		startParent = transform.parent;
	}

	public void OnDrag(PointerEventData eventData)
	{
		transform.position = Input.mousePosition;
	}

	//this is main one to handle endofdragging
	public void OnEndDrag(PointerEventData eventData)
	{
		itemBeingDraged = null;

		// The handle stays where it was dropped only when it kept its parent and is tagged Slot.
		// In every other case it snaps back.
		if (transform.parent != startParent || transform.gameObject.tag != "Slot") {
			transform.position = startPosition;
		}

		if (newObject.transform.IsChildOf (parent)) {
			// The copy's direct parent name selects the plot, and the copy's tag becomes the saved
			// crop name. Both must match the strings the field scripts compare against.
			Enable_Buttons (newObject.transform.parent.name, newObject.transform.tag);
			level_Manager.Level_Manage ();

			SetPlots (newObject.transform.parent.name);
		} else {
			// A copy dropped outside `parent` is removed.
			Destroy (newObject);
		}
	}

	
	//enable buttons acording to what buttons are there
	private void Enable_Buttons(string plot_Name, string crop)
	{
		switch (plot_Name) {
		case "Plot1":
			Preferences.Instance.P1_Crop = crop;
			Preferences.Instance.P1_Level = 1;
			break;

		case "Plot2":
			Preferences.Instance.P2_Crop = crop;
			Preferences.Instance.P2_Level = 1;
			break;

		case "Plot3":
			Preferences.Instance.P3_Crop = crop;
			Preferences.Instance.P3_Level = 1;
			break;

		case "Plot4":
			Preferences.Instance.P4_Crop = crop;
			Preferences.Instance.P4_Level = 1;
			break;

		case "Plot5":
			Preferences.Instance.P5_Crop = crop;
			Preferences.Instance.P5_Level = 1;
			break;

		case "Plot6":
			Preferences.Instance.P6_Crop = crop;
			Preferences.Instance.P6_Level = 1;
			break;

		default:
			break;
		}
	}


	//To set what plot is dragged 
	private void SetPlots(string plot_Name)
	{
		// Uses the first object tagged Plot_Manager. Its Crop_Manager then rereads the plot data
		// just written.
		plot_Holder = GameObject.FindGameObjectWithTag ("Plot_Manager");
		pManager = plot_Holder.GetComponent<LevelPlot_Manager> ();
		cManager = plot_Holder.GetComponent<Crop_Manager> ();

		pManager.Plot_Manage ();
		cManager.Manage_Crop ();
	}
}
