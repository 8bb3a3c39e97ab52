// Stand-in for the Unity engine: only the members the game's scripts call, with the behaviour they
// rely on (scene build, Awake/OnEnable/Start/Update, Invoke and coroutines on scaled time, scene
// loads at the end of the frame, PlayerPrefs). StandInHost at the bottom is the stand-in's own host
// side, not Unity's: it holds the build list, runs frames, presses keys and delivers contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Alive { get { return !destroyed; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || !o.Alive;
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object o)
		{
			return o is Object other ? this == other : base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void DestroyImmediate (Object o)
		{
			// Given a component, this removes its whole GameObject and marks it and its subtree
			// destroyed, unlike Unity, where DestroyImmediate on a component removes only that
			// component.
			GameObject go = o is Component c ? c.gameObject : (GameObject)o;
			if (go.transform.parent is null)
				StandInHost.objects.Remove (go);
			else
				go.transform.parent.children.Remove (go.transform);
			foreach (GameObject g in StandInHost.Subtree (go).ToList ())
				g.destroyed = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			return StandInHost.ActiveObjects ().SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			StandInHost.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Turning an object off stops the coroutines in its subtree but sends no OnDisable,
			// unlike Unity, which calls OnDisable on each enabled behaviour.
			if (!was && activeInHierarchy)
				StandInHost.Enable (this);
			else if (was && !activeInHierarchy)
				StandInHost.StopRoutines (StandInHost.Subtree (this).SelectMany (g => g.components));
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Adding a behaviour here sends neither Awake nor OnEnable; they come only from
			// LoadScene or from SetActive turning the object on, unlike Unity, which sends them at
			// once when the object is active.
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A tag that no active object carries, whether defined or not, gives null here; Unity
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return StandInHost.ActiveObjects ().FirstOrDefault (g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool Alive { get { return gameObject.Alive; } }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform is null)
					StandInHost.objects.Remove (gameObject);
				else
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value is null)
					StandInHost.objects.Add (gameObject);
				else
					value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			StandInHost.invokes.Add (new StandInHost.Routine { owner = this, name = methodName, wakeAt = StandInHost.now + time });
		}

		public void CancelInvoke (string methodName)
		{
			StandInHost.invokes.RemoveAll (i => i.owner == this && i.name == methodName);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)StandInHost.Call (this, methodName), methodName);
		}

		public void StartCoroutine (IEnumerator routine, string methodName = null)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because " + name + " is inactive");
				return;
			}
			StandInHost.Routine r = new StandInHost.Routine { owner = this, name = methodName, body = routine };
			StandInHost.routines.Add (r);
			StandInHost.Step (r);
		}

		public void StopAllCoroutines ()
		{
			StandInHost.StopRoutines (new [] { this });
		}

		public void StopCoroutine (string methodName)
		{
			foreach (StandInHost.Routine r in StandInHost.routines)
				if (r.owner == this && r.name == methodName)
					r.done = true;
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each Frame sets this to FrameSeconds times timeScale, a fixed step, while Unity measures
		/// the real length of each frame.
		/// </summary>
		public static float deltaTime;
	}

	public enum KeyCode { B, Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		// The host holds a key for one frame, so it goes down in that frame.
		public static bool GetKeyDown (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	public static class Mathf
	{
		public static int Clamp (int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>In memory; the host may name a plain file that Save writes and the host reads back.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values = new Dictionary<string, string> ();
		internal static string file;

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value.ToString ();
		}

		public static string GetString (string key)
		{
			return values.TryGetValue (key, out string v) ? v : "";
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, values.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index)
		{
			StandInHost.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (StandInHost.IndexOf (name));
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			return StandInHost.loading = new AsyncOperation { level = index, started = StandInHost.realTime };
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return LoadLevelAsync (StandInHost.IndexOf (name));
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("[browser] opens " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("[app] quits");
			StandInHost.quit = true;
		}
	}

	public class AsyncOperation
	{
		internal int level;
		internal double started;
		public float progress;
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			if (!mute && !AudioListener.pause)
				Debug.Log ("[audio] " + name + " plays " + clip.name);
		}
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component
	{
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>The stand-in's own host side, not Unity's: build list, frames, keys and contacts.</summary>
	public static class StandInHost
	{
		public const float FrameSeconds = 0.02f;
		// How long an async scene load takes, in real seconds.
		public const float AsyncLoadSeconds = 4.5f;

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator body;
			internal double wakeAt;
			internal long wakeFrame;
			internal bool done;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> (), invokes = new List<Routine> ();
		static List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>> ();
		internal static double now, realTime;
		static long frame;
		internal static int pendingLevel = -1;
		internal static AsyncOperation loading;
		internal static bool quit;
		static bool building;

		public static bool QuitRequested { get { return quit; } }

		/// <summary>The build list: each scene's name and the code that builds its objects.</summary>
		public static void SetBuildList (params KeyValuePair<string, Action>[] scenes)
		{
			buildList = scenes.ToList ();
		}

		/// <summary>Keeps PlayerPrefs in this plain file (read now, written by Save).</summary>
		public static void UsePrefsFile (string path)
		{
			PlayerPrefs.file = path;
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int eq = line.IndexOf ('=');
					if (eq > 0)
						PlayerPrefs.values [line.Substring (0, eq)] = line.Substring (eq + 1);
				}
		}

		internal static int IndexOf (string scene)
		{
			return buildList.FindIndex (s => s.Key == scene);
		}

		public static string SceneName { get { return buildList [Application.loadedLevel].Key; } }

		/// <summary>Replaces every object with the scene's, then sends Awake and OnEnable.</summary>
		public static void LoadScene (int index)
		{
			foreach (GameObject g in objects.ToList ())
				Object.DestroyImmediate (g);
			routines.Clear ();
			invokes.Clear ();
			loading = null;
			pendingLevel = -1;
			Application.loadedLevel = index;
			building = true;
			buildList [index].Value ();
			building = false;
			foreach (GameObject g in objects.ToList ())
				Enable (g, true);
		}

		internal static IEnumerable<GameObject> Subtree (GameObject g)
		{
			return new [] { g }.Concat (g.transform.children.SelectMany (t => Subtree (t.gameObject)));
		}

		/// <summary>Awake (the first time) and OnEnable; fresh skips behaviours already woken.</summary>
		internal static void Enable (GameObject root, bool fresh = false)
		{
			if (building)
				return;
			foreach (GameObject g in Subtree (root).ToList ())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) {
					if (!g.activeInHierarchy || !b.Alive || fresh && b.awoken)
						continue;
					if (!b.awoken) {
						b.awoken = true;
						Call (b, "Awake");
					}
					Call (b, "OnEnable");
				}
		}

		internal static object Call (MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				// As in Unity, an exception in a script is logged and the frame goes on.
				Debug.Log ("[exception] " + e.InnerException);
				return null;
			}
		}

		internal static void StopRoutines (IEnumerable<Component> owners)
		{
			HashSet<Component> set = new HashSet<Component> (owners);
			foreach (Routine r in routines)
				if (set.Contains (r.owner))
					r.done = true;
		}

		internal static void Step (Routine r)
		{
			if (!r.body.MoveNext ()) {
				r.done = true;
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeAt = now + (wait == null ? 0 : wait.seconds);
			r.wakeFrame = frame + 1;
		}

		static IEnumerable<MonoBehaviour> Running ()
		{
			return ActiveObjects ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.awoken).ToList ();
		}

		/// <summary>One frame: Start where due, Update, due invokes and coroutines, then scene loads.</summary>
		public static void Frame ()
		{
			frame++;
			realTime += FrameSeconds;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Running ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in Running ().Where (b => b.started))
				if (b.Alive && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Routine i in invokes.Where (i => now + 1e-6 >= i.wakeAt).ToList ()) {
				invokes.Remove (i);
				if (i.owner.Alive)
					Call (i.owner, i.name);
			}
			foreach (Routine r in routines.ToList ())
				if (!r.done && frame >= r.wakeFrame && now + 1e-6 >= r.wakeAt)
					Step (r);
			routines.RemoveAll (r => r.done);
			Input.held.Clear ();
			if (loading != null) {
				loading.progress = Math.Min (1f, (float)((realTime - loading.started) / AsyncLoadSeconds));
				if (loading.progress >= 1) {
					loading.isDone = true;
					pendingLevel = loading.level;
				}
			}
			if (pendingLevel >= 0)
				LoadScene (pendingLevel);
		}

		/// <summary>Plays frames for this many real seconds.</summary>
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameSeconds); i++)
				Frame ();
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void Press (KeyCode key)
		{
			Input.held.Add (key);
		}

		/// <summary>A contact: the body's behaviours get OnTriggerEnter with the other object's collider.</summary>
		public static void Touch (GameObject body, GameObject other)
		{
			foreach (MonoBehaviour b in body.components.OfType<MonoBehaviour> ().ToList ())
				Call (b, "OnTriggerEnter", other.GetComponent<Collider> ());
		}

		/// <summary>The active objects of the scene, roots first, each followed by its children.</summary>
		public static IEnumerable<GameObject> ActiveObjects ()
		{
			return objects.SelectMany (Subtree).Where (g => g.activeInHierarchy).ToList ();
		}
	}
}
