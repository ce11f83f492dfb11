/*
 * Each frame, turns this object to face the field of the plot selected in Preferences, choosing
 * that field once at start.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {
	[HideInInspector]public Transform target;

	public int target_Number;
	public GameObject[] target_Fields;
	// Use this for initialization
	void Start () {
		SetCamera_Target ();
	}
	// Update is called once per frame
	void Update () {
		// Unity's implicit bool check is also false for a destroyed target.
		if(target)
		{
			transform.LookAt(target);

		}
	}

	/// <summary>
	/// PlotNumber 1 to 6 maps to target_Fields[PlotNumber-1], so 3 picks index 2. Any other value
	/// leaves target null, and Update then does nothing.
	/// </summary>
	private void SetCamera_Target()
	{
		switch(Preferences.Instance.PlotNumber)
		{
		case 1:
			target = target_Fields [0].transform;
			target_Number = 1;

			break;
		case 2:
			target = target_Fields [1].transform;
			target_Number = 2;

			break;
		case 3:
			target = target_Fields [2].transform;
			target_Number = 3;

			break;
		case 4:
			target = target_Fields [3].transform;
			target_Number = 4;

			break;
		case 5:
			target = target_Fields [4].transform;
			target_Number = 5;

			break;
		case 6:
			target = target_Fields [5].transform;
			target_Number = 6;

			break;



		}
	}
}
