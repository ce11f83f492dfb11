using UnityEngine;

/// <summary>
/// Sits on the level-check object. harvest says whether the harvester's cutter is attached; wheat
/// only counts while it is.
/// </summary>
public class AttachedDttached : MonoBehaviour {

	public GameObject fieldComplete;

	public static bool harvest;

	//the harvester's attach/detach button
	public void Attach_Detach () {
		harvest = !harvest;
	}
}
