// Stand-in for the Unity engine, which can't be had here: only the members that the
// game's scripts and the example call, plus the frame loop (Engine) that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead (Object o) {
			return o is null || o.destroyed || o is Component c && c.gameObject.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b) || Dead (a) && Dead (b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object o) {
			return o is Object b && this == b;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Only a prefab that Resources.Load returned can be instantiated here, and it is built
		/// anew; Unity clones any object.
		/// </summary>
		public static Object Instantiate (Object prefab) {
			return ((Prefab)prefab).build ();
		}

		/// <summary>
		/// Destroys only GameObjects, together with their children, and does so at once; Unity also
		/// takes components and finishes destruction after the current Update loop.
		/// </summary>
		public static void Destroy (Object o, float delay = 0) {
			if (delay > 0)
				Engine.destroys.Add ((o, Time.time + delay));
			else
				foreach (GameObject g in ((GameObject)o).Tree ().ToList ()) {
					g.destroyed = true;
					Engine.objects.Remove (g);
				}
		}

		public static void DontDestroyOnLoad (Object o) {
			((GameObject)o).keep = true;
		}

		public static T[] FindObjectsOfType<T> () {
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		public static T FindObjectOfType<T> () {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	class Prefab : Object {
		public Func<GameObject> build;
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine, string name = null) {
			if (routine.MoveNext ())
				Engine.coroutines.Add ((this, routine, name));
		}

		// Only a coroutine started by its method's name can be stopped by it.
		public void StartCoroutine (string methodName, object value = null) {
			StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName).Invoke (this, value == null ? null : new[] { value }), methodName);
		}

		public void StopCoroutine (string methodName) {
			Engine.coroutines.RemoveAll (c => c.owner == this && c.name == methodName);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool active = true, keep;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		internal IEnumerable<GameObject> Tree () {
			return Engine.objects.Where (g => g.transform.parent == transform).SelectMany (g => g.Tree ()).Prepend (this);
		}

		public T[] GetComponentsInChildren<T> () {
			return Tree ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		public T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition, localEulerAngles, localScale;
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Only the three colours that the scripts name.
	public record struct Color (string name) {
		public static readonly Color red = new Color ("red"), white = new Color ("white"), green = new Color ("green");

		public override string ToString () {
			return name;
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object {
	}

	// Plays nothing: prints what it would play, unless muted.
	public class AudioSource : Behaviour {
		public bool mute, loop;
		public AudioClip clip;

		public void Play () {
			PlayOneShot (clip);
		}

		public void Stop () {
			Debug.Log (gameObject.name + " stops");
		}

		public void PlayOneShot (AudioClip clip) {
			if (!mute)
				Debug.Log (gameObject.name + " plays " + clip.name);
		}
	}

	public static class Resources {
		/// <summary>
		/// A registered prefab name wins. Any other path gives a new empty Sprite when a Sprite is
		/// asked for, and null otherwise, whereas Unity gives null for a missing asset.
		/// </summary>
		public static Object Load (string path, Type type = null) {
			if (Engine.prefabs.TryGetValue (path, out Func<GameObject> build))
				return new Prefab { name = path, build = build };
			return type == typeof (Sprite) ? new Sprite { name = path } : null;
		}

		public static T Load<T> (string path) where T : Object {
			return (T)Load (path, typeof (T));
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return prefs.TryGetValue (key, out object v) ? (int)v : 0;
		}

		public static string GetString (string key) {
			return prefs.TryGetValue (key, out object v) ? (string)v : string.Empty;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void SetString (string key, string value) {
			prefs[key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public static class Time {
		public static float time, deltaTime, timeSinceLevelLoad;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains (key);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int seed {
			set { random = new System.Random (value); }
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	// A GET through HttpClient, done in the constructor; errors are kept, not thrown.
	public class WWW : IDisposable {
		public string text, error;

		public WWW (string url) {
			try {
				using (HttpClient client = new HttpClient ())
					text = client.GetStringAsync (url).Result;
			}
			catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public void Dispose () {
		}
	}

	// The frame loop that Unity runs: scenes and prefabs are registered by name and built in code.
	public static class Engine {
		/// <summary>
		/// Time moves by this fixed step each frame, unlike Unity, where it follows real time.
		/// </summary>
		public const float step = 1 / 32f;
		public static bool quit;
		internal static string pending;
		static float levelStart;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine, string name)> coroutines = new List<(MonoBehaviour, IEnumerator, string)> ();
		internal static List<(Object o, float at)> destroys = new List<(Object, float)> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static void Scene (string name, Action build) {
			scenes[name] = build;
		}

		public static void Prefab (string name, Func<GameObject> build) {
			prefabs[name] = build;
		}

		public static void Press (KeyCode key) {
			keys.Add (key);
		}

		static void Call (MonoBehaviour b, string method) {
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
		}

		static MonoBehaviour[] Running () {
			return Object.FindObjectsOfType<MonoBehaviour> ().Where (b => b.enabled).ToArray ();
		}

		public static void Frame () {
			if (pending != null) {
				foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.keep).ToList ())
					Object.Destroy (g);
				levelStart = Time.time;
				scenes[pending] ();
				pending = null;
			}
			Time.deltaTime = step;
			Time.time += step;
			Time.timeSinceLevelLoad = Time.time - levelStart;
			foreach (MonoBehaviour b in Running ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in Running ().Where (b => b.started))
				Call (b, "Update");
			// Every coroutine steps once per frame whatever it yielded, unlike Unity, which waits
			// out a yielded WaitForSeconds.
			foreach (var c in coroutines.ToList ())
				if (c.owner.gameObject.destroyed || !c.routine.MoveNext ())
					coroutines.Remove (c);
			foreach (var d in destroys.Where (d => d.at <= Time.time).ToList ()) {
				destroys.Remove (d);
				if (d.o != null)
					Object.Destroy (d.o);
			}
			keys.Clear ();
			// A scene asked for in this frame is loaded and started at once.
			if (pending != null)
				Frame ();
		}

		public static void Run (float seconds) {
			for (float t = 0; t < seconds; t += step)
				Frame ();
		}
	}
}
