using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class Plot_Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
}
