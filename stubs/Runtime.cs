// Stand-in for Unity's player loop, not Unity itself: keeps the scene's objects, runs the life
// cycle, timers, coroutines and scene loads a frame at a time for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
			public int frame;
			public AsyncOperation operation;
		}

		public const float FrameTime = 0.02f;
		public static TextWriter Out = Console.Out;
		public static bool quit;

		internal static double now;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static int frameCount, pending = -1;
		static bool building;

		internal static int current { get; private set; }

		public static IEnumerable<GameObject> Objects {
			get {
				foreach (GameObject go in objects.ToArray ()) {
					if (go && go.inScene) {
						yield return go;
					}
				}
			}
		}

		public static void Reset ()
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
			}
			objects = new List<GameObject> ();
			behaviours = new List<MonoBehaviour> ();
			timers.Clear ();
			loads.Clear ();
			routines.Clear ();
			scenes.Clear ();
			now = 0;
			frameCount = 0;
			pending = -1;
			quit = false;
			Time.timeScale = 1f;
			AudioListener.pause = false;
			Input.Clear ();
		}

		public static void Print (string line)
		{
			Out.WriteLine (line);
		}

		public static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		internal static int SceneIndex (string name)
		{
			int index = scenes.FindIndex (s => s.Key == name);
			if (index < 0) {
				Print ("error Scene '" + name + "' is not in the build");
			}
			return index;
		}

		internal static void Queue (int index)
		{
			if (index >= 0) {
				pending = index;
			}
		}

		/// <summary>
		/// Takes an object and its children out of the scene, as a prefab that Instantiate copies.
		/// </summary>
		public static GameObject MakePrefab (GameObject go)
		{
			TakeOut (go);
			behaviours.RemoveAll (b => !b.gameObject.inScene);
			return go;
		}

		static void TakeOut (GameObject go)
		{
			go.inScene = false;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) {
				TakeOut (child.gameObject);
			}
		}

		public static void Load (int index)
		{
			foreach (GameObject go in objects) {
				if (!go.transform.root.gameObject.kept) {
					Kill (go);
				}
			}
			objects = objects.FindAll (go => !go.destroyed);
			behaviours = behaviours.FindAll (b => Live (b));
			current = index;
			building = true;
			try {
				scenes [index].Value ();
			} finally {
				building = false;
			}
			Print ("scene " + scenes [index].Key);
			foreach (GameObject go in objects.ToArray ()) {
				if (ReferenceEquals (go.transform.parent, null)) {
					AwakeTree (go);
				}
			}
		}

		public static void Frame ()
		{
			frameCount++;
			// Every frame advances a fixed 0.02 seconds of scaled time, unlike Unity's measured
			// frame time.
			now += FrameTime * Time.timeScale;
			Input.Next ();
			for (bool any = true; any;) {
				any = false;
				foreach (MonoBehaviour b in behaviours.ToArray ()) {
					if (!b.started && Running (b)) {
						b.started = true;
						any = true;
						Call (b, "Start");
					}
				}
			}
			// Each frame calls only Start, Update and Invoke targets. Unlike Unity, no
			// FixedUpdate, LateUpdate, OnEnable, OnDisable or OnDestroy is ever called.
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (b.started && Running (b)) {
					Call (b, "Update");
				}
			}
			foreach (Timer t in timers.ToArray ()) {
				if (!t.owner) {
					timers.Remove (t);
				} else if (now >= t.due - 1e-6 && timers.Contains (t)) {
					if (t.repeat > 0) {
						t.due += t.repeat;
					} else {
						timers.Remove (t);
					}
					Call (t.owner, t.method);
				}
			}
			routines.RemoveAll (r => !Live (r.owner));
			foreach (Routine r in routines.ToArray ()) {
				bool ready = r.operation != null ? r.operation.isDone : frameCount > r.frame && now >= r.resumeAt - 1e-6;
				if (ready && routines.Remove (r)) {
					Step (r);
				}
			}
			// A load here gains a fixed 0.3 progress per frame and completes on the frame after it
			// reaches 0.9, whatever the scene holds; Unity's progress follows the actual loading.
			foreach (AsyncOperation op in loads.ToArray ()) {
				if (op.progress >= 0.9f) {
					op.isDone = true;
					loads.Remove (op);
					pending = op.scene;
				} else {
					op.progress = Math.Min (0.9f, op.progress + 0.3f);
				}
			}
			Input.Clear ();
			behaviours.RemoveAll (b => !Live (b));
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Load (index);
			}
		}

		internal static bool Live (Component c)
		{
			return c && c.gameObject && c.gameObject.inScene;
		}

		static bool Running (MonoBehaviour b)
		{
			return Live (b) && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Calls a script's method by name, public or not; an exception is printed as Unity logs it.
		/// </summary>
		public static void Call (Component target, string method, params object[] args)
		{
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				Call (target, info, args);
			}
		}

		public static void Call (Component target, MethodInfo method, params object[] args)
		{
			try {
				method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Error (e.InnerException);
			} catch (Exception e) {
				Error (e);
			}
		}

		static void Error (Exception e)
		{
			Print ("error " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n') [0].Trim ());
		}

		internal static void Step (Routine r)
		{
			try {
				if (!r.steps.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Error (e);
				return;
			}
			r.frame = frameCount;
			r.operation = r.steps.Current as AsyncOperation;
			r.resumeAt = r.steps.Current is WaitForSeconds wait ? now + wait.seconds : 0;
			routines.Add (r);
		}

		internal static void Added (Component c)
		{
			if (c is MonoBehaviour b && c.gameObject.inScene) {
				behaviours.Add (b);
				if (!building && c.gameObject.activeInHierarchy) {
					Awake (b);
				}
			}
		}

		internal static void ActiveChanged (GameObject go)
		{
			if (go.activeInHierarchy) {
				if (!building && go.inScene) {
					AwakeTree (go);
				}
			} else {
				routines.RemoveAll (r => !r.owner || !r.owner.gameObject.activeInHierarchy);
			}
		}

		static void AwakeTree (GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour> ()) {
				Awake (b);
			}
		}

		static void Awake (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
		}

		internal static GameObject Clone (GameObject original, Vector3? position, Quaternion? rotation)
		{
			GameObject copy = Copy (original, null);
			copy.name = original.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			if (copy.activeInHierarchy) {
				AwakeTree (copy);
			}
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name) { tag = original.tag, layer = original.layer };
			Transform t = copy.transform;
			t.SetParent (parent);
			t.CopyPose (original.transform);
			for (int i = 1; i < original.components.Count; i++) {
				// Components are copied field by field, so references to objects inside the
				// original still point there. Unity's Instantiate remaps them to the matching
				// objects in the copy.
				Component c = original.components [i].Copy ();
				c.gameObject = copy;
				copy.components.Add (c);
				if (c is MonoBehaviour b) {
					b.awoken = b.started = false;
					behaviours.Add (b);
				}
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, t);
			}
			copy.SetActive (original.activeSelf);
			return copy;
		}

		internal static void DestroyObject (GameObject go)
		{
			if (!go) {
				return;
			}
			Transform parent = go.transform.parent;
			if (!ReferenceEquals (parent, null)) {
				parent.children.Remove (go.transform);
			}
			Kill (go);
		}

		static void Kill (GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) {
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children) {
				Kill (child.gameObject);
			}
		}
	}
}
