/*
 * A UI drop target. A dragged item is reparented under this slot only when the slot is empty and
 * the plot named by this GameObject has stage 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour, IDropHandler {
	/// <summary>
	/// The item is the first child, so a slot counts as full once it has any child; the property
	/// returns null when the slot is empty.
	/// </summary>
	public GameObject item {
		get {
			if (transform.childCount > 0) {
				return transform.GetChild(0).gameObject;
			}
			return null;
		}
	}

	#region IDropHandler implementation

	public void OnDrop (PointerEventData eventData)
	{
		if(!item&&Check_Slot())
		{
			// The dropped object comes from the static DragHandler.itemBeingDraged, not from
			// eventData.
			DragHandler.itemBeingDraged.transform.SetParent (transform);
		}
	}
	#endregion
	private bool Check_Slot()
	{
		// The slot's GameObject name selects the plot, and only a stage of 0 accepts a drop; any
		// name other than Plot1 to Plot6 refuses.
		switch(gameObject.name)
		{
		case "Plot1":
			if(Preferences.Instance.P1_Level==0)
			{
				return true;

			}else{
				return false;
			}
		case "Plot2":
			if(Preferences.Instance.P2_Level==0)
			{
				return true;

			}else{
				return false;
			}
		case "Plot3":
			if(Preferences.Instance.P3_Level==0)
			{
				return true;

			}else{
				return false;
			}
		case "Plot4":
			if(Preferences.Instance.P4_Level==0)
			{
				return true;

			}else{
				return false;
			}
		case "Plot5":
			if(Preferences.Instance.P5_Level==0)
			{
				return true;

			}else{
				return false;
			}
		case "Plot6":
			if(Preferences.Instance.P6_Level==0)
			{
				return true;

			}else{
				return false;
			}
		default:
			return false;
		}
	}
}
