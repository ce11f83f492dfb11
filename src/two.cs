/*
 * Logs the name of each object that enters this object's trigger.
 */
using UnityEngine;

public class two : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){

		Debug.Log (other.gameObject.name);

	}
}
