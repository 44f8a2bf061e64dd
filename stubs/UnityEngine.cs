// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and
// UnityEngine.AI): not the engine, only the members that the scripts in src/ call, run in Unity's
// order of events. The host (example/ or a test) builds a scene's objects, wires their fields and
// runs frames with Engine.Frame; there is no physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		/// <summary>Removes the object at the end of the frame, or once the delay of scaled time has passed.</summary>
		public static void Destroy (Object obj, float t)
		{
			if (!(obj is null))
				Engine.destroys.Add ((obj, Engine.time + t));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		/// <summary>The first activation runs Awake on the components added while inactive.</summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value)
				foreach (Component c in components.ToArray ())
					c.Wake ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (active)
				c.Wake ();
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>Calls the named method, private ones included, on each script of this object.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				c.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Call ("Awake", null);
			}
		}

		internal void Call (string method, object value)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Engine.Routine { owner = this, body = routine });
		}

		public void StopAllCoroutines ()
		{
			Engine.routines.RemoveAll (r => r.owner == this);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		// World space: the scripts only move upright objects along their up axis.
		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class Collider : Component
	{
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		/// <summary>A trigger stays set, as no state machine here consumes it.</summary>
		public void SetTrigger (string name)
		{
			parameters [name] = true;
		}

		public bool GetBool (string name)
		{
			return parameters.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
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

		public static Vector3 down {
			get { return new Vector3 (0f, -1f, 0f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	/// <summary>Kept as its Euler angles, each from 0 to 360: the scripts only make and read those.</summary>
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3 ((x % 360f + 360f) % 360f, (y % 360f + 360f) % 360f, (z % 360f + 360f) % 360f) };
		}

		public Vector3 eulerAngles {
			get { return angles; }
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Input
	{
		internal static HashSet<string> pressed = new HashSet<string> ();

		public static bool GetKeyDown (string name)
		{
			return pressed.Contains (name);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>The Android player: persistentDataPath is the folder in PERSISTENT_DATA_PATH, or the user's own.</summary>
	public static class Application
	{
		public static List<string> openedURLs = new List<string> ();
		public static bool quit;

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH")
				              ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static bool isEditor {
			get { return false; }
		}

		// Stands in for the browser: prints and keeps the address.
		public static void OpenURL (string url)
		{
			Console.WriteLine ("Open " + url);
			openedURLs.Add (url);
		}

		/// <summary>Ends the player: the host stops running frames.</summary>
		public static void Quit ()
		{
			quit = true;
		}
	}

	/// <summary>Kept in PlayerPrefs.json under persistentDataPath, read at the first use after a start.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;

		static string file {
			get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, int> prefs {
			get { return values ??= File.Exists (file) ? JsonSerializer.Deserialize<Dictionary<string, int>> (File.ReadAllText (file)) : new Dictionary<string, int> (); }
		}

		public static int GetInt (string key)
		{
			return prefs.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllText (file, JsonSerializer.Serialize (prefs));
		}
	}

	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj)
		{
			return JsonSerializer.Serialize (obj, obj.GetType (), options);
		}

		public static T FromJson<T> (string json)
		{
			return JsonSerializer.Deserialize<T> (json, options);
		}
	}

	/// <summary>
	/// The host's side of the stand-in: Start begins a fresh run of the program, Press holds a key
	/// down for the next frame and Frame runs one frame of the given length.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
			public int frame;
			public bool endOfFrame;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static float time;
		static int frame;

		/// <summary>
		/// A new start of the program in the given first scene: no objects, time and volume at 1,
		/// PlayerPrefs read again.
		/// </summary>
		public static void Start (string scene)
		{
			foreach (GameObject go in objects.ToArray ())
				Remove (go);
			destroys.Clear ();
			routines.Clear ();
			Input.pressed.Clear ();
			Time.timeScale = AudioListener.volume = 1f;
			PlayerPrefs.values = null;
			Application.quit = false;
			Application.openedURLs.Clear ();
			SceneManagement.SceneManager.Start (scene);
		}

		public static void Press (string key)
		{
			Input.pressed.Add (key);
		}

		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (Behaviour b in Running ())
				if (!b.started) {
					b.started = true;
					b.Call ("Start", null);
				}
			foreach (Behaviour b in Running ())
				if (b.started)
					b.Call ("Update", null);
			foreach (Routine r in routines.ToArray ())
				if (!r.endOfFrame && r.frame < frame && r.at <= time + 1e-4f)
					Resume (r);
			foreach (Routine r in routines.ToArray ())
				if (r.endOfFrame)
					Resume (r);
			foreach (var d in destroys.ToArray ())
				if (d.at <= time + 1e-4f) {
					destroys.Remove (d);
					Remove (d.obj);
				}
			SceneManagement.SceneManager.Finish ();
			Input.pressed.Clear ();
		}

		static IEnumerable<Behaviour> Running ()
		{
			return objects.ToArray ().Where (go => go.active && !go.destroyed).SelectMany (go => go.components.ToArray ().OfType<Behaviour> ()).Where (b => b.enabled && !b.destroyed);
		}

		internal static void Resume (Routine r)
		{
			routines.Remove (r);
			if (r.owner.destroyed || !r.body.MoveNext ())
				return;
			r.frame = frame;
			r.at = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0f;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			routines.Add (r);
		}

		/// <summary>Sends OnDestroy to each script of the object that woke, then removes it.</summary>
		internal static void Remove (Object obj)
		{
			GameObject go = obj as GameObject;
			foreach (Component c in go is null ? new[] { (Component)obj } : go.components.ToArray ())
				if (c.awake && !c.destroyed)
					c.Call ("OnDestroy", null);
			obj.destroyed = true;
			if (!(go is null)) {
				objects.Remove (go);
				foreach (Component c in go.components)
					c.destroyed = true;
			} else
				((Component)obj).gameObject.components.Remove ((Component)obj);
		}

		/// <summary>Removes every object that was not kept with DontDestroyOnLoad.</summary>
		internal static void Unload ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.kept)
					Remove (go);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;

		public void SetDestination (Vector3 target)
		{
			destination = target;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	/// <summary>One scene at a time: a load takes effect at the end of the frame, as in Unity.</summary>
	public static class SceneManager
	{
		static string active = "", next;

		internal static void Start (string scene)
		{
			active = scene;
			next = null;
		}

		internal static void Finish ()
		{
			if (next != null) {
				Engine.Unload ();
				active = next;
				next = null;
			}
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = active };
		}

		public static void LoadScene (string sceneName)
		{
			next = sceneName;
		}

		public static void UnloadSceneAsync (string sceneName)
		{
			if (sceneName == active) {
				Engine.Unload ();
				active = "";
			}
		}
	}
}
