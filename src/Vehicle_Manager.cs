/*
 * Places the vehicle for the selected plot's saved level. Level 4 brings out the harvester with
 * its activator and sets the car camera's level to 2. Any other level puts the tractor at
 * vehicle_Positions[level-1], turned to the yaw chosen by SetAngle, and shows activator1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vehicle_Manager : MonoBehaviour {
	public GameObject tractor;
	public GameObject harvestor;
	public GameObject camera;
	public GameObject activator1;
	public GameObject activator2;

	private int angle;
	public Transform[] vehicle_Positions;

	private RCCCarCamera rccCamera;
	// Use this for initialization
	void Start () {
		rccCamera = camera.GetComponent<RCCCarCamera> ();
		switch (Preferences.Instance.PlotNumber) {

		case 1:
			Manage_Vehicle (Preferences.Instance.P1_Level);
			break;
		case 2:
			Manage_Vehicle (Preferences.Instance.P2_Level);
			break;
		case 3:
			Manage_Vehicle (Preferences.Instance.P3_Level);
			break;
		case 4:
			Manage_Vehicle (Preferences.Instance.P4_Level);
			break;
		case 5:
			Manage_Vehicle (Preferences.Instance.P5_Level);
			break;
		case 6:
			Manage_Vehicle (Preferences.Instance.P6_Level);
			break;
		default:
			break;
		}
	}

	private void Manage_Vehicle(int level_Number)
	{
		// The angle must be set before the tractor's rotation below reads it.
		SetAngle (level_Number);

		if (level_Number == 4) {
			rccCamera.level = 2;
			harvestor.SetActive (true);
			activator2.SetActive (true);
		} else {
			tractor.transform.position = vehicle_Positions [level_Number - 1].position;
			// Keeps the marker's x and z rotation but replaces its yaw. For example, level 3 uses
			// vehicle_Positions[2] with a yaw of 180.
			tractor.transform.rotation = Quaternion.Euler(vehicle_Positions [level_Number - 1].localEulerAngles.x,angle,vehicle_Positions [level_Number - 1].localEulerAngles.z);
			tractor.SetActive (true);
			activator1.SetActive (true);
		}

	}


	private void SetAngle(int level_Number)
	{
		// Level 2 turns 90 degrees and level 3 turns 180. Every other level, including 1, faces 0.
		switch (level_Number) {

		case 2:
			angle = 90;
			break;
		case 3:
			angle = 180;
			break;
		default:
			angle = 0;
			break;
		}
	}
}
