/*
 * Stores mission values set in the Inspector: particles, a material, target transforms, a label
 * and a watering scale. Start switches on mission, and each of its cases is empty.
 */
using UnityEngine;
public class MissionAI : MonoBehaviour {
	public GameObject lvlParticles;
	public Material cropedMat;

	public Transform targetMachine,targetField;
	public Mission mission;


	public string info="Plowing";
	public Vector3 scaleToWatering=new Vector3(100f,60f,100f);


	// Use this for initialization
	void Start () 
	{
		switch(mission)
		{
		case Mission.Mission1:
		
			break;
		case Mission.Mission2:

			break;

		case Mission.Mission3:
			break;
		case Mission.Mission4:
			break;
		case Mission.Mission5:
			break;
		case Mission.Mission6:
	
			break;

		}
	}

	
	
	
}
