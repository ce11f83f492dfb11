// Stand-in for Unity's UnityEngine objects, not Unity itself: only the members that the game's
// scripts, the host and the other stand-ins call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			// Instantiate here only accepts a GameObject and throws InvalidCastException for a
			// component, where Unity clones the component's object and returns the copied
			// component.
			return (T)(Object)Runtime.Clone ((GameObject)(Object)original, null, null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Runtime.Clone ((GameObject)(Object)original, position, rotation);
		}

		public static void Destroy (Object o)
		{
			// Destruction here takes effect at once, and a GameObject is also unparented; Unity
			// waits until the end of the frame.
			if (o is GameObject go) {
				Runtime.DestroyObject (go);
			} else if (o is Component c && c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}

		public static void DestroyImmediate (Object o)
		{
			Destroy (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o is Component c ? c.gameObject : (GameObject)o;
			go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			// Only MonoBehaviours are searched in this stub, so other Object types always give
			// null, unlike Unity.
			foreach (MonoBehaviour b in Runtime.behaviours) {
				if (b is T found && Runtime.Live (b) && b.gameObject.activeInHierarchy) {
					return found;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene = true, kept;
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Runtime.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (ReferenceEquals (transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active != value) {
				active = value;
				Runtime.ActiveChanged (this);
			}
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			Runtime.Added (c);
			return c;
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			Collect (this, found);
			return found.ToArray ();
		}

		static void Collect<T> (GameObject go, List<T> found) where T : Component
		{
			if (!go.active) {
				return;
			}
			foreach (Component c in go.components) {
				if (c is T t) {
					found.Add (t);
				}
			}
			foreach (Transform child in go.transform.children) {
				Collect (child.gameObject, found);
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Runtime.objects) {
				if (go && go.inScene && go.tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		internal Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled here only flips a flag; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Runtime.timers.Add (new Runtime.Timer { owner = this, method = methodName, due = Runtime.now + time });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Runtime.timers.Add (new Runtime.Timer { owner = this, method = methodName, due = Runtime.now + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Runtime.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Runtime.Step (new Runtime.Routine { owner = this, steps = routine });
			return new Coroutine ();
		}

		public void StopAllCoroutines ()
		{
			Runtime.routines.RemoveAll (r => r.owner == this);
		}
	}

	public sealed class Coroutine
	{
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		internal Transform root { get { return ReferenceEquals (parent, null) ? this : parent.root; } }

		Vector3 lossyScale { get { return ReferenceEquals (parent, null) ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return ReferenceEquals (parent, null) ? localPosition : parent.localToWorldMatrix.MultiplyPoint3x4 (localPosition); }
			set {
				if (ReferenceEquals (parent, null)) {
					localPosition = value;
				} else {
					Vector3 local = Quaternion.Inverse (parent.rotation) * (value - parent.position);
					Vector3 scale = parent.lossyScale;
					localPosition = new Vector3 (local.x / scale.x, local.y / scale.y, local.z / scale.z);
				}
			}
		}

		public Quaternion rotation {
			get { return ReferenceEquals (parent, null) ? localRot : parent.rotation * localRot; }
			set { localRot = ReferenceEquals (parent, null) ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } }

		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 local = Matrix4x4.TRS (localPosition, localRot, localScale);
				return ReferenceEquals (parent, null) ? local : parent.localToWorldMatrix * local;
			}
		}

		public void SetParent (Transform newParent)
		{
			Vector3 keptPosition = position;
			Quaternion keptRotation = rotation;
			if (!ReferenceEquals (parent, null)) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (!ReferenceEquals (newParent, null)) {
				newParent.children.Add (this);
			}
			position = keptPosition;
			rotation = keptRotation;
		}

		public bool IsChildOf (Transform other)
		{
			for (Transform t = this; !ReferenceEquals (t, null); t = t.parent) {
				if (ReferenceEquals (t, other)) {
					return true;
				}
			}
			return false;
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		internal void CopyPose (Transform from)
		{
			localPosition = from.localPosition;
			localRot = from.localRot;
			localScale = from.localScale;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}
}
