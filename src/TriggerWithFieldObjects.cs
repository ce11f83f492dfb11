/*
 * Runs one farming stage on a plot. The field's trigger counts tool objects (plower, seeds,
 * watering, wheat) as they enter and reacts to each one. When a count reaches its target, the code
 * disables the field trigger, advances the plot's stored stage in Preferences, and starts two
 * coroutines: one shows the field-complete panel after one second and the other loads
 * Level_Selection after two. Start must run first, because it reads the plot number, picks the
 * material, and through Set_Crop and SetNewPlant picks the seed prefab used by the seeds branch.
 */
using UnityEngine;
using System.Collections;

public class TriggerWithFieldObjects : MonoBehaviour {

	public GameObject[] sand;
	GameObject[] planePlow;
	GameObject[] wheats;
	GameObject[] seeds;
	GameObject[] watering;

	public int remainSands;
	public int remainPlow;
	public int remainWheat;
	public int remainSeed;
	public int remainWater;
	public GameObject levelChkd;
	public GameObject particles;
	public GameObject plowObject;
	public GameObject[] seedObject;

	GameObject newPlant;
	string crop_Name;

	public Material materialnew;
	public Material spray_Material;
	Material used_Material;
    string plot_Number;

    GameManager manager;

	/// <summary>
	/// Because the field is static, the material choice is shared by every instance and keeps its
	/// value across scene loads until it is changed.
	/// </summary>
	public static bool flag;

	MissionAI missionAI;
	void Start ()
    {
		plot_Number = Preferences.Instance.PlotNumber.ToString ();
        manager = FindObjectOfType<GameManager>();
		if (!flag) {
			used_Material = materialnew;
		} else {
			used_Material = spray_Material;
		}
		missionAI = FindObjectOfType<MissionAI>();
        Preferences.Instance.Tutorial = 1;
        // Targets are counts of trigger hits. 306 plow hits finish plowing. Seeding and watering
        // finish once their count falls to 10, which takes 1214 hits. Harvesting needs all 1224.
        remainPlow = 306;
        remainSeed = 1224;
        remainWater = 1224;
        remainWheat = 1224;
        Set_Crop ();

	}
	

	void OnTriggerEnter(Collider other)
    {
        {
			if (other.gameObject.tag == "plower") 
            {
				GameObject plowm = Instantiate (plowObject, other.transform.position, Quaternion.identity);
				plowm.SetActive (true);
				// Turning off the tool piece's collider stops the same piece from counting twice.
				other.gameObject.GetComponent<BoxCollider> ().enabled = false;
				remainPlow--;
				if (remainPlow == 0) {
					this.gameObject.GetComponent<BoxCollider> ().enabled = false;
					Add_Progress ();
					StartCoroutine (WaitPlease ());
				}
			}
			if (other.gameObject.tag == "seeds") {
				Instantiate (newPlant, other.transform.position, Quaternion.identity);
				other.gameObject.GetComponent<BoxCollider> ().enabled = false;
				remainSeed--;
				// Seeding completes when the count equals 10, and the field collider is turned off
				// in the same step, so no further seeds are counted.
				if (remainSeed == 10) {
						this.gameObject.GetComponent<BoxCollider> ().enabled = false;
						Add_Progress ();
						StartCoroutine (WaitPlease ());
				}
			}

			if (other.gameObject.tag == "watering") {
				iTween.ScaleTo (other.gameObject, iTween.Hash ("scale", missionAI.scaleToWatering, "time", 2f));
						other.gameObject.GetComponent<Renderer> ().material = used_Material;
						other.gameObject.GetComponent<BoxCollider> ().enabled = false;
						remainWater--;
						// Unlike seeding, any count of 10 or below completes the stage, and
						// turning off the field collider stops further watering hits.
						if (remainWater <= 10) {
								this.gameObject.GetComponent<BoxCollider> ().enabled = false;
								Add_Progress ();
								StartCoroutine (WaitPlease ());
						}			
			}
			// Wheat counts only while AttachedDttached.harvest is true, and this branch leaves the
			// field collider enabled.
			if (other.gameObject.tag == "wheat" && AttachedDttached.harvest) {
				Destroy (other.gameObject.GetComponent<BoxCollider> ());
				Destroy (other.gameObject);
				remainWheat--;
				if (remainWheat == 0) {
						Add_Progress ();
						StartCoroutine (WaitPlease ());
				}
			}
		}
	}

	IEnumerator WaitPlease()
    {
		yield return new WaitForSeconds (1f);
		levelChkd.GetComponent<AttachedDttached> ().fieldComplete.SetActive (true);

	}
	
	/// <summary>
	/// A plot stage below 4 is incremented. If the new value is above 2, the current time is also
	/// saved as DateTime.ToBinary text and the plot's lock is set to 0. At 4 the stage wraps to 0
	/// and the crop's score is added. Example: P1_Level 2 becomes 3 and stamps P1_Time, while
	/// P1_Level 4 becomes 0 and runs Add_Score. A plot number outside 1–6 changes nothing here, but
	/// the scene change has already started.
	/// </summary>
	void Add_Progress()
    {
		StartCoroutine (Level_Selection ());
		switch (Preferences.Instance.PlotNumber)
        {
			case 1: 
				if (Preferences.Instance.P1_Level < 4) {
				Preferences.Instance.P1_Level = Preferences.Instance.P1_Level + 1;
				if(Preferences.Instance.P1_Level > 2){
						Preferences.Instance.P1_Time = System.DateTime.Now.ToBinary().ToString();
						Preferences.Instance.P1_Lock = 0;
				}
				} else {
						Preferences.Instance.P1_Level = 0;
						Add_Score ();
				}
				break;
			case 2:
				if (Preferences.Instance.P2_Level < 4) {
						Preferences.Instance.P2_Level = Preferences.Instance.P2_Level + 1;
						if(Preferences.Instance.P2_Level > 2){
						Preferences.Instance.P2_Time = System.DateTime.Now.ToBinary().ToString();
							Preferences.Instance.P2_Lock = 0;
				}
				} else {
						Preferences.Instance.P2_Level = 0;
						Add_Score ();
				}
				break;
			case 3:
				if (Preferences.Instance.P3_Level < 4) {
						Preferences.Instance.P3_Level = Preferences.Instance.P3_Level + 1;
						if(Preferences.Instance.P3_Level > 2){
						Preferences.Instance.P3_Time = System.DateTime.Now.ToBinary().ToString();
							Preferences.Instance.P3_Lock = 0;
				}
				} else {
						Preferences.Instance.P3_Level = 0;
						Add_Score ();
				}
				break;
			case 4:
				if (Preferences.Instance.P4_Level < 4) {
						Preferences.Instance.P4_Level = Preferences.Instance.P4_Level + 1;
						if(Preferences.Instance.P4_Level > 2){
						Preferences.Instance.P4_Time = System.DateTime.Now.ToBinary().ToString();
							Preferences.Instance.P4_Lock = 0;
						}
				} else {
						Preferences.Instance.P4_Level = 0;
						Add_Score ();
				}
				break;
			case 5:
				if (Preferences.Instance.P5_Level < 4) {
						Preferences.Instance.P5_Level = Preferences.Instance.P5_Level + 1;
						if(Preferences.Instance.P5_Level > 2){
						Preferences.Instance.P5_Time = System.DateTime.Now.ToBinary().ToString();
							Preferences.Instance.P5_Lock = 0;
						}
				} else {
						Preferences.Instance.P5_Level = 0;
						Add_Score ();
				}
				break;
			case 6:
				if (Preferences.Instance.P6_Level < 4) {
						Preferences.Instance.P6_Level = Preferences.Instance.P6_Level + 1;
						if(Preferences.Instance.P6_Level > 2){
						Preferences.Instance.P6_Time = System.DateTime.Now.ToBinary().ToString();
							Preferences.Instance.P6_Lock = 0;
						}
				} else {
						Preferences.Instance.P6_Level = 0;
						Add_Score ();
				}
				break;
		}
	}

	/// <summary>
	/// Adds a fixed reward to Score1 for the plot's crop; for example, Corn adds 2500. Names are
	/// matched case-sensitively, so only lowercase "wheat" and the capitalised names score, and any
	/// other name adds nothing.
	/// </summary>
	void Add_Score()
    {
		switch (crop_Name) {
			case "wheat":
				Preferences.Instance.Score1 = Preferences.Instance.Score1 + 300;
				break;
			case "Rice":
				Preferences.Instance.Score1 = Preferences.Instance.Score1 + 600;
				break;
			case "Cotton":
				Preferences.Instance.Score1 = Preferences.Instance.Score1 + 1200;
				break;
			case "Corn":
				Preferences.Instance.Score1 = Preferences.Instance.Score1 + 2500;
				break;
			case "SugarCane":
				Preferences.Instance.Score1 = Preferences.Instance.Score1 + 4000;
				break;
			case "SunFlower":
				Preferences.Instance.Score1 = Preferences.Instance.Score1 + 5500;
				break;
		}
	}

	void Set_Crop()
    {
		switch (Preferences.Instance.PlotNumber) {
			case 1:
				crop_Name = Preferences.Instance.P1_Crop;
				SetNewPlant (crop_Name);
				break;
			case 2:
				crop_Name = Preferences.Instance.P2_Crop;
				SetNewPlant (crop_Name);
				break;
			case 3:
				crop_Name = Preferences.Instance.P3_Crop;
				SetNewPlant (crop_Name);
				break;
			case 4:
				crop_Name = Preferences.Instance.P4_Crop;
				SetNewPlant (crop_Name);
				break;
			case 5:
				crop_Name = Preferences.Instance.P5_Crop;
				SetNewPlant (crop_Name);
				break;
			case 6:
				crop_Name = Preferences.Instance.P6_Crop;
				SetNewPlant (crop_Name);
				break;
		}
	}

	/// <summary>
	/// seedObject must hold at least six prefabs in the order wheat, Rice, Cotton, Corn, SugarCane,
	/// SunFlower. An unrecognised name leaves newPlant unchanged.
	/// </summary>
	void SetNewPlant(string name){
		switch (name) {
			case "wheat":
                newPlant = seedObject[0];
				break;
			case "Rice":
                newPlant = seedObject[1];
				break;
			case "Cotton":
                newPlant = seedObject[2];
				break;
			case "Corn":
                newPlant = seedObject[3];
				break;
			case "SugarCane":
                newPlant = seedObject[4];
				break;
			case "SunFlower":
                newPlant = seedObject[5];
				break;
		}
	}


	/// <summary>
	/// LevelComplete runs immediately, and the two-second wait lets the field-complete panel appear
	/// at one second before the scene changes.
	/// </summary>
	IEnumerator Level_Selection()
    {
		manager.LevelComplete();
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("Level_Selection");
	}

	/// <summary>
	/// Toggles the particles: an active object is hidden, while an inactive one is shown again only
	/// if it is tagged WaterTank.
	/// </summary>
	public void setParticlesOff(){
		if(particles.activeInHierarchy){
			particles.SetActive(false);
		}else if(!particles.activeInHierarchy && particles.tag == "WaterTank"){
			particles.SetActive(true);
		}
	}
}
