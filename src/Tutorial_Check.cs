/*
 * The first time a plower enters this trigger, tutorial3 is shown. Two seconds later it is hidden,
 * Preferences Tutorial is set to 1, and this component is disabled.
 */
using UnityEngine;
using System.Collections;

public class Tutorial_Check : MonoBehaviour {

	public GameObject tutorial3;

	bool flag;
	void Start ()
    {
	
	}

	void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag == "plower" && !flag) 
        {
			tutorial3.SetActive(true);
			StartCoroutine (Remove ());
			flag = true;
		}
	}

	IEnumerator Remove()
    {
		yield return new WaitForSeconds (2f);
		tutorial3.SetActive(false);
		Preferences.Instance.Tutorial = 1;
		this.enabled = false;
	}
	

}
