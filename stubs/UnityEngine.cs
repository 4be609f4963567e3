// Plain stand-in for the Unity engine, which does not run here: only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.Networking { }

namespace UnityEngine {
	public class Object {
		public static T FindObjectOfType<T> () where T : Component {
			return GameObject.All.SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// This stub removes a GameObject from All at once and does nothing for a component, while
		/// Unity destroys either after the current frame.
		/// </summary>
		public static void Destroy (Object obj) { GameObject.All.Remove (obj as GameObject); }
	}

	public class GameObject : Object {
		public static List<GameObject> All = new List<GameObject> ();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			All.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public static GameObject Find (string name) { return All.Find (g => g.activeSelf && g.name == name); }

		// Calls the method on every component, private ones too, as the engine does.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// Here a method that no component has is skipped quietly, while Unity by default
				// logs an error that no receiver was found.
				method?.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		List<IEnumerator> routines = new List<IEnumerator> ();

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				routines.Add (routine);
			}
		}

		// One frame: time goes on, active objects get Update, and coroutines whose wait is over go on.
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject g in GameObject.All.ToArray ().Where (g => g.activeSelf)) {
				// In this stub, Update reaches disabled behaviours too, while Unity calls it only
				// on enabled ones.
				g.SendMessage ("Update");
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ()) {
					foreach (IEnumerator routine in b.routines.ToArray ()) {
						if ((!(routine.Current is WaitForSeconds wait) || wait.until <= Time.time) && !routine.MoveNext ()) {
							b.routines.Remove (routine);
						}
					}
				}
			}
		}
	}

	public class WaitForSeconds {
		public float until;
		public WaitForSeconds (float seconds) { until = Time.time + seconds; }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// In this stub, angles add up without wrapping, while Unity reports eulerAngles between 0
		/// and 360.
		/// </summary>
		public void Rotate (float x, float y, float z) { rotation.eulerAngles = new Vector3 (rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints { None, FreezePosition }

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public struct Color32 {
		/// <summary>
		/// This stub drops the channels, while Unity's Color32 keeps them.
		/// </summary>
		public Color32 (byte r, byte g, byte b, byte a) { }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static KeyCode held;
		public static bool GetKey (KeyCode key) { return key == held; }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Application {
		public static string productName = "Game";
		public static void OpenURL (string url) { Console.WriteLine ("Application: opens " + url); }
		public static void Quit () { Console.WriteLine ("Application: quits"); }
	}

	public class WWW {
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	// Ints in a small file beside the program, so that they outlive a run.
	public static class PlayerPrefs {
		static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) { return prefs.TryGetValue (key, out int value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
		public static void Save () { File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value)); }
	}
}
