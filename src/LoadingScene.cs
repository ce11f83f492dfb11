/*
 * Starts an asynchronous load of the GamePlay scene, shows the spinner, and destroys the
 * Audio-tagged object. Each frame it fills the load image with the load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {

	public Image load;
	AsyncOperation async;
	
	void Start ()
    {
		StartCoroutine (Start_Load ());
		LevelSelection.startDialog();
		Destroy (GameObject.FindGameObjectWithTag ("Audio"));
		Music.created2 = false;
	}

	IEnumerator Start_Load(){
		async = Application.LoadLevelAsync ("GamePlay");
		
		while (async.isDone == false) {
				yield return async;
		}
	}

	void Update ()
    {
		
		if (async != null)
        {
			load.fillAmount = async.progress;
		}
	}
}
