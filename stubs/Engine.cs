// Stand-in for Unity's engine services (UnityEngine), not Unity itself: time, input, the
// application, saved preferences, meshes, physics parts and the animator, with only the members
// that the game's scripts, the host and the other stand-ins call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Runtime.now; } }
		public static float deltaTime { get { return Runtime.FrameTime * timeScale; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] nextTouches = new Touch[0];
		static KeyCode nextKey, down;

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && key == down;
		}

		/// <summary>
		/// The host's touch: one touch begins in the next frame.
		/// </summary>
		public static void Touch ()
		{
			nextTouches = new[] { new Touch { phase = TouchPhase.Began } };
		}

		public static void Key (KeyCode key)
		{
			nextKey = key;
		}

		internal static void Next ()
		{
			touches = nextTouches;
			down = nextKey;
			nextTouches = new Touch[0];
			nextKey = KeyCode.None;
		}

		internal static void Clear ()
		{
			touches = new Touch[0];
			down = KeyCode.None;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int scene;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Runtime.current; } }

		public static void LoadLevel (string name)
		{
			Runtime.Queue (Runtime.SceneIndex (name));
		}

		public static void LoadLevel (int index)
		{
			Runtime.Queue (index);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation op = new AsyncOperation { scene = Runtime.SceneIndex (name) };
			if (op.scene >= 0) {
				Runtime.loads.Add (op);
			}
			return op;
		}

		public static void OpenURL (string url)
		{
			// Only prints the URL; Unity opens it in the system's browser.
			Runtime.Print ("url " + url);
		}

		public static void Quit ()
		{
			Runtime.Print ("quit");
			Runtime.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { InversedLarge }

	public static class Handheld
	{
		/// <summary>
		/// Ignores the style here; Unity sets the indicator style that StartActivityIndicator then
		/// shows on mobile.
		/// </summary>
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
			Runtime.Print ("spinner on");
		}

		public static void StopActivityIndicator ()
		{
			Runtime.Print ("spinner off");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Runtime.Print ("log " + message);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// Saved values, kept in a file one key=value a line and written at each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string> (StringComparer.Ordinal);
		static string file;

		public static IEnumerable<KeyValuePair<string, string>> All { get { return values; } }

		public static string FilePath {
			get { return file; }
			set {
				file = Path.GetFullPath (value);
				values.Clear ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file)) {
						int split = line.IndexOf ('=');
						if (split > 0) {
							values [line.Substring (0, split)] = line.Substring (split + 1);
						}
					}
				}
			}
		}

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out string v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static string GetString (string key)
		{
			return values.TryGetValue (key, out string v) ? v : "";
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
			// Writes the whole file on every change, where Unity holds changes until
			// PlayerPrefs.Save or quit.
			Save ();
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			if (values.Remove (key)) {
				Save ();
			}
		}

		static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (file, lines);
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to)
		{
			Runtime.Print ("gizmo line " + from + " " + to + " " + color);
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];

		/// <summary>
		/// Moves each instance's vertices by its matrix and joins them; an instance with no mesh is
		/// skipped.
		/// </summary>
		public void CombineMeshes (CombineInstance[] combine)
		{
			List<Vector3> joined = new List<Vector3> ();
			List<int> joinedTriangles = new List<int> ();
			foreach (CombineInstance part in combine) {
				if (!part.mesh) {
					continue;
				}
				int offset = joined.Count;
				foreach (Vector3 v in part.mesh.vertices) {
					joined.Add (part.transform.MultiplyPoint3x4 (v));
				}
				foreach (int i in part.mesh.triangles) {
					joinedTriangles.Add (i + offset);
				}
			}
			vertices = joined.ToArray ();
			triangles = joinedTriangles.ToArray ();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		/// <summary>
		/// CombineMeshes here never reads subMeshIndex and joins whole meshes; Unity takes only
		/// that submesh.
		/// </summary>
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
		/// <summary>
		/// Both names share one field, so material gives the same object as sharedMaterial; Unity's
		/// material makes a copy for this renderer on first use.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>
	/// Moves its transform over flat ground at height 0.
	/// </summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) {
				p.y = 0;
			}
			transform.position = p;
		}
	}

	public class Animator : Behaviour
	{
		public string state { get; private set; }

		public void Play (string stateName)
		{
			// Only records the state name; Unity also plays the state's animation.
			state = stateName;
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspectorAttribute : Attribute
	{
	}
}
