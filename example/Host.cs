/*
 * Drives the game from a text script: Start points the preferences at a file, registers the
 * scenes, loads scene 0 and runs one frame, then Run hands each input line to Command until input
 * ends or the game quits. Command turns a line into an input event or a direct call on scene
 * objects and then advances one or more frames, so each command's effects settle before the next
 * line is read. Find resolves every name the commands use, and Show prints an object's state as
 * text lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Plays Unity's part: registers and builds the four scenes, runs frames and turns typed commands
/// into clicks, drags, touches, keys and trigger contacts.
/// </summary>
public static class Host
{
	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? args [0] : "playerprefs.txt");
		Run (Console.In);
	}

	public static void Start (string prefsFile)
	{
		// The prefs path is set before the first scene is loaded and framed, so everything that
		// first frame saves goes to this file.
		Runtime.Reset ();
		PlayerPrefs.FilePath = prefsFile;
		Runtime.Print ("prefs " + prefsFile);
		Scenes.Register ();
		Runtime.Load (0);
		Runtime.Frame ();
	}

	public static void Run (TextReader input)
	{
		string line;
		while (!Runtime.quit && (line = input.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException) {
				Runtime.Print ("error " + line + ": " + e.Message);
			}
		}
	}

	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// Commands that break out of the switch run at least this one frame; show, unknown
		// commands and a missing target or slot return without it.
		int frames = 1;
		switch (words [0]) {
		case "show":
			// A missing name prints unknown and runs no frame; the object is looked up again after
			// the frame and shown only if it still exists.
			if (Find (words [1])) {
				Runtime.Frame ();
				GameObject shown = Find (words [1]);
				if (shown) {
					Show (shown);
				}
			}
			return;
		case "send":
		case "drag":
		case "hit":
			GameObject target = Find (words [1]);
			if (!target) {
				return;
			}
			if (words [0] == "send") {
				Send (target, words [2], words.Length > 3 ? words [3] : null);
			} else if (words [0] == "hit") {
				Hit (target, words [2], words.Length > 3 ? int.Parse (words [3]) : int.MaxValue);
			} else {
				GameObject slot = Find (words [2]);
				if (!slot) {
					return;
				}
				Drag (target, slot);
			}
			break;
		case "touch":
			Input.Touch ();
			break;
		case "key":
			Input.Key (Enum.Parse<KeyCode> (words [1]));
			break;
		case "wait":
			// Seconds become whole frames, rounded, at least one: with a frame time of 0.1, wait
			// 0.26 runs 3 frames and wait 0 runs 1. Because of the invariant culture, the decimal
			// mark is always a dot.
			frames = Math.Max (1, (int)Math.Round (double.Parse (words [1], CultureInfo.InvariantCulture) / Runtime.FrameTime));
			break;
		case "prefs":
			foreach (KeyValuePair<string, string> pair in PlayerPrefs.All) {
				Runtime.Print ("pref " + pair.Key + "=" + pair.Value);
			}
			break;
		default:
			Runtime.Print ("unknown command " + words [0]);
			return;
		}
		for (int i = 0; i < frames && !Runtime.quit; i++) {
			Runtime.Frame ();
		}
	}

	/// <summary>
	/// The first live scene object of that name, active or not, or a path of names from a root.
	/// </summary>
	public static GameObject Find (string name)
	{
		string[] path = name.Split ('/');
		// A single name matches any object; a path's first name matches only a root, and each
		// later name the first direct child of that name, so Plots/Plot3 is Plot3 under the root
		// Plots.
		GameObject found = Runtime.Objects.FirstOrDefault (go => go.name == path [0] && (path.Length == 1 || ReferenceEquals (go.transform.parent, null)));
		for (int i = 1; i < path.Length && found; i++) {
			found = found.transform.Cast<Transform> ().Select (t => t.gameObject).FirstOrDefault (go => go.name == path [i]);
		}
		if (!found) {
			Runtime.Print ("unknown " + name);
		}
		return found;
	}

	static void Send (GameObject target, string method, string arg)
	{
		foreach (MonoBehaviour c in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo info = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) {
				continue;
			}
			// Every parameter receives the same argument; with none, a string parameter gets null
			// and a number parameter raises InvalidCastException, which Run reports.
			object[] args = info.GetParameters ().Select (p => Convert (arg, p.ParameterType)).ToArray ();
			Runtime.Call (c, info, args);
		}
	}

	static object Convert (string arg, Type type)
	{
		if (type == typeof (GameObject)) {
			return Find (arg);
		}
		if (type == typeof (string)) {
			return arg;
		}
		return System.Convert.ChangeType (arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The event system: an active child drawn over the icon takes the press, else begin drag,
	/// move, drop on the slot if it is active, end drag.
	/// </summary>
	static void Drag (GameObject icon, GameObject slot)
	{
		foreach (Transform child in icon.transform) {
			if (child.gameObject.activeInHierarchy) {
				Runtime.Print ("blocked " + icon.name + " by " + child.name);
				return;
			}
		}
		PointerEventData data = new PointerEventData ();
		Handle<IBeginDragHandler> (icon, "OnBeginDrag", data);
		// The pointer moves onto the slot between begin and drag, so OnDrag and OnDrop see its
		// position; an inactive slot still ends the drag but gets no drop.
		Input.mousePosition = slot.transform.position;
		Handle<IDragHandler> (icon, "OnDrag", data);
		if (slot.activeInHierarchy) {
			Handle<IDropHandler> (slot, "OnDrop", data);
		}
		Handle<IEndDragHandler> (icon, "OnEndDrag", data);
	}

	static void Handle<T> (GameObject go, string method, PointerEventData data)
	{
		foreach (Component c in go.GetComponents<Component> ()) {
			if (c is T) {
				Runtime.Call (c, method, data);
			}
		}
	}

	/// <summary>
	/// Physics: up to count active objects with that tag enter the target's trigger, in the order
	/// they were made, each while both colliders are enabled.
	/// </summary>
	static void Hit (GameObject target, string tag, int count)
	{
		// A target without an enabled collider of its own passes every candidate over, so it gets
		// no contacts.
		Collider own = target.GetComponent<Collider> ();
		int contacts = 0;
		foreach (GameObject go in Runtime.Objects) {
			// With no count given, Command passes int.MaxValue, so no limit applies.
			if (contacts >= count) {
				break;
			}
			if (go.tag != tag || !go.activeInHierarchy) {
				continue;
			}
			Collider collider = go.GetComponent<Collider> ();
			if (!own || !own.enabled || !collider || !collider.enabled) {
				continue;
			}
			contacts++;
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) {
				Runtime.Call (b, "OnTriggerEnter", collider);
			}
		}
	}

	static void Show (GameObject go)
	{
		Transform t = go.transform;
		Runtime.Print ("object " + go.name + " active=" + go.activeSelf + " tag=" + go.tag + " layer=" + go.layer
			+ " position=" + t.position + " rotation=" + t.rotation.eulerAngles + " scale=" + t.localScale);
		foreach (Component c in go.GetComponents<Component> ()) {
			if (c is Transform) {
				continue;
			}
			List<string> parts = new List<string> { "component " + c.GetType ().Name };
			// Walks up the base types and stops before Component, so only members declared below
			// Component are listed, those of the most derived class first.
			for (Type type = c.GetType (); type != typeof (Component); type = type.BaseType) {
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
				foreach (FieldInfo f in type.GetFields (flags)) {
					Value (parts, f.Name, f.FieldType, () => f.GetValue (c));
				}
				foreach (PropertyInfo p in type.GetProperties (flags)) {
					Value (parts, p.Name, p.PropertyType, () => p.GetValue (c));
				}
			}
			if (c is MeshFilter filter && filter.sharedMesh) {
				Vector3[] v = filter.sharedMesh.vertices;
				parts.Add ("vertices=" + v.Length + " bounds=" + new Vector3 (v.Min (p => p.x), v.Min (p => p.y), v.Min (p => p.z))
					+ new Vector3 (v.Max (p => p.x), v.Max (p => p.y), v.Max (p => p.z)));
			}
			if (c is Renderer renderer && renderer.material) {
				parts.Add ("material=" + renderer.material.name);
			}
			Runtime.Print (string.Join (" ", parts));
		}
		Transform[] children = t.Cast<Transform> ().ToArray ();
		if (children.Length > 20) {
			Runtime.Print ("children " + children.Length + " active=" + children.Count (k => k.gameObject.activeSelf));
		} else {
			foreach (Transform child in children) {
				Runtime.Print ("child " + child.name + " active=" + child.gameObject.activeSelf);
			}
		}
	}

	static void Value (List<string> parts, string name, Type type, Func<object> read)
	{
		// Only strings, quoted, and primitives are printed; read runs only for those, so getters
		// of other member types are never invoked.
		if (type == typeof (string)) {
			parts.Add (name + "=\"" + read () + "\"");
		} else if (type.IsPrimitive) {
			parts.Add (name + "=" + string.Format (CultureInfo.InvariantCulture, "{0}", read ()));
		}
	}
}
