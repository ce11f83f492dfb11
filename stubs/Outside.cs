// Stand-ins for outside code that no registry serves, not the real packages: the iTween tweening
// library, the car-controller package's camera and the ad and analytics SDK (which is not rebuilt:
// it prints what it is asked).
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens a target's scale over time, as a component on the target.
/// </summary>
public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float duration, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Tween (target, target.transform.localScale, (Vector3)args ["scale"], args);
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Vector3 back = target.transform.localScale;
		target.transform.localScale = (Vector3)args ["scale"];
		Tween (target, target.transform.localScale, back, args);
	}

	static void Tween (GameObject target, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.from = from;
		tween.to = to;
		tween.duration = Convert.ToSingle (args ["time"]);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp (from, to, duration > 0 ? elapsed / duration : 1f);
		if (elapsed >= duration) {
			Destroy (this);
		}
	}
}

/// <summary>
/// The vehicle camera; the game sets only its level.
/// </summary>
public class RCCCarCamera : MonoBehaviour
{
	public int level;
}

/// <summary>
/// The ad and analytics service: prints what it is asked and answers with two store addresses.
/// </summary>
public class ZalrefenSdk
{
	public static readonly ZalrefenSdk Instance = new ZalrefenSdk ();

	public string moreFunUrl = "https://store.example/more-games";
	public string rateUsUrl = "https://store.example/rate";

	public void LogScreen (string screen)
	{
		Debug.Log ("sdk screen " + screen);
	}

	public void ShowSequence (int sequence)
	{
		Debug.Log ("sdk ad " + sequence);
	}

	public void HideBanner ()
	{
		Debug.Log ("sdk banner hidden");
	}

	public string MoreFunURL ()
	{
		return moreFunUrl;
	}

	public string RateUsURL ()
	{
		return rateUsUrl;
	}
}
