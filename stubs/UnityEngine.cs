// Stand-in for the Unity engine: the types the scripts use, with no renderer, physics engine or asset store.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Makes a new, empty GameObject named after the original plus "(Clone)"; Unity instead
		/// copies the original together with its components.
		/// </summary>
		public static Object Instantiate (Object original) => new GameObject (original.name + "(Clone)");
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); scene.Add (this); }
		public void SetActive (bool value) { activeSelf = value; }
		public static GameObject Find (string name) => scene.Find (o => o.activeSelf && o.name == name);
		public Camera camera => GetComponent<Camera> ();
		public T AddComponent<T> () where T : Component, new () { T c = new T (); c.gameObject = this; components.Add (c); return c; }
		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }
		/// <summary>
		/// A method that no component has is skipped silently; Unity's SendMessage by default logs
		/// an error when there is no receiver.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (Component c in components) {
				MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke (c, m.GetParameters ().Length == 1 ? new [] { value } : null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public new string name => gameObject.name;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody> ();
	}
	public class MonoBehaviour : Component { }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collision { public Transform transform; }

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		// Turns about the own z, the only axis the scripts turn about.
		public void Rotate (float x, float y, float z) { eulerAngles.z += z; }
		// Moves along the own axes, turned about z, then x.
		public void Translate (float x, float y, float z) {
			float r = eulerAngles.z * Mathf.Deg2Rad, c = MathF.Cos (r), s = MathF.Sin (r);
			float x1 = x * c - y * s, y1 = x * s + y * c;
			r = eulerAngles.x * Mathf.Deg2Rad; c = MathF.Cos (r); s = MathF.Sin (r);
			position = new Vector3 (position.x + x1, position.y + y1 * c - z * s, position.z + y1 * s + z * c);
		}
	}

	// A box, centre and size about its object's position, not turned with it.
	public class Collider : Component {
		public Vector3 center, size;
		public float Min (int i) => transform.position[i] + center[i] - size[i] / 2;
		public float Max (int i) => transform.position[i] + center[i] + size[i] / 2;
		public bool Overlaps (Collider o) {
			for (int i = 0; i < 3; i++) if (Max (i) < o.Min (i) || o.Max (i) < Min (i)) return false;
			return true;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
	}

	public struct Rect {
		public float xMin, yMin, width, height;
		public Rect (float x, float y, float w, float h) { xMin = x; yMin = y; width = w; height = h; }
		public bool Contains (Vector2 p) => p.x >= xMin && p.x < xMin + width && p.y >= yMin && p.y < yMin + height;
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);
		/// <summary>
		/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
		/// </summary>
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	public class ExecuteInEditMode : Attribute { }
	public static class Time { public static float deltaTime; }
	/// <summary>
	/// Fixed at 1280 by 800; Unity reports the real screen size.
	/// </summary>
	public static class Screen { public static int width = 1280, height = 800; }
	public static class Application { public static bool isEditor; public static int loadedLevel; }

	public struct Touch { public Vector2 position; public TouchPhase phase; public int fingerId; }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public static class Input {
		public static Touch[] touches = { };
		public static int touchCount => touches.Length;
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string name) { axes.TryGetValue (name, out float v); return v; }
	}

	// A ray along +z, the only kind a camera casts here.
	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Transform transform; }
	public class Camera : Component {
		// Orthographic, one world unit to a pixel.
		public Ray ScreenPointToRay (Vector2 p) {
			Vector3 c = transform.position;
			return new Ray { origin = new Vector3 (c.x + p.x - Screen.width / 2, c.y + p.y - Screen.height / 2, c.z) };
		}
	}
	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			Vector3 p = ray.origin;
			float nearest = float.MaxValue;
			foreach (GameObject o in GameObject.scene) {
				Collider c = o.GetComponent<Collider> ();
				if (o.activeSelf && c != null && c.Min (0) <= p.x && p.x <= c.Max (0) && c.Min (1) <= p.y && p.y <= c.Max (1) && p.z <= c.Max (2) && c.Min (2) < nearest) {
					nearest = c.Min (2);
					hit.transform = o.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }
	public static class Resources {
		/// <summary>
		/// Returns a new inactive GameObject named by the path, whatever the path; Unity loads an
		/// asset and gives null when none is found.
		/// </summary>
		public static Object Load (string path) { GameObject o = new GameObject (path); o.SetActive (false); return o; }
	}
	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for the life of the process; Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) { values.TryGetValue (key, out int v); return v; }
		public static void SetInt (string key, int value) { values[key] = value; }
	}

	public class Texture2D { }
	public class GUITexture : Component {
		public Rect pixelInset;	// origin bottom-left
		public bool HitTest (Vector2 point) => pixelInset.Contains (point);
	}
	// No renderer: the matrix keeps its angle, DrawTexture the rect and angle last drawn.
	public struct Matrix4x4 { public float angle; }
	public static class GUI {
		public static Matrix4x4 matrix;
		public static Rect drawnRect;
		public static float drawnAngle;
		public static void DrawTexture (Rect rect, Texture2D texture) { drawnRect = rect; drawnAngle = matrix.angle; }
	}
	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivot) { GUI.matrix.angle += angle; }
	}
}
