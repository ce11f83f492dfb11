using UnityEngine;

/// <summary>
/// Sits on the music prefab: the music object is kept across scene loads until LoadingScene
/// destroys it and clears created2.
/// </summary>
public class Music : MonoBehaviour {

	public static bool created2;

	void Awake () {
		DontDestroyOnLoad (gameObject);
		created2 = true;
	}
}
